/*
 * Serializable pairing of a material with its color values.
 */
using System;
using UnityEngine;

[Serializable]
public class mMaterialColor
{
	public Material Mat;
	public mColorValues colorValues;
}
