/*
 * Serializable set of start, peak and end colors.
 */
using System;
using UnityEngine;

[Serializable]
public class mColorValues
{
	public Color colorStartValue;
	public Color colorPeakValue;
	public Color colorEndValue;
}
