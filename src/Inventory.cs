/*
 * Keeps collected tool ids in the order added; duplicates are kept too.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
	public List<int> tools;

	public void AddTool(int toolId)
	{
		tools.Add (toolId);
	}
}
