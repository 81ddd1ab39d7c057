/*
 * An Interactable holding inventory, tool id and player references; it declares no methods.
 */
using UnityEngine;

public class ToolCollection : Interactable
{
	public Inventory myInventory;
	public int toolId;
	public PlayerController playerController;
}
