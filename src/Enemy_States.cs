/// <summary>
/// IDLE has value 0, so an Enemy_States field left unset reads IDLE.
/// </summary>
public enum Enemy_States
{
	IDLE,
	Walk,
	Run,
	Scared,
	Angry
}
