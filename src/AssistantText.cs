/// <summary>
/// InstructionEp1 is a public static array that is not readonly, so any code can replace it or
/// change an entry; index 0 holds the first level's line.
/// </summary>
public static class AssistantText
{
	// One line for each level of episode 1, level 1 first.
	public static string[] InstructionEp1 = {
		"Sneak into the house and look around without being seen.",
		"Find the key that opens the front door.",
		"Hide when the neighbour comes close, then carry on.",
		"Collect the tools you need for the prank.",
		"Place the tool and get away before he turns around.",
		"Learn to hide: step into the hiding spot and press hide.",
		"Find the password and open the locked room.",
		"Distract the dog and slip past it.",
		"Set up the prank in the kitchen.",
		"Finish the last prank and escape."
	};
}
