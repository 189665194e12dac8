/*
 * Serializable two-mode setting with explicit values: Basic 0 and Complex 1.
 */
using System;

namespace UnityStandardAssets.ImageEffects
{
	[Serializable]
	public enum TweakMode34
	{
		Basic = 0,
		Complex = 1,
	}
}
