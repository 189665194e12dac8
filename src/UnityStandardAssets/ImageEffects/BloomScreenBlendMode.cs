/*
 * Serializable pair of blend modes with explicit values: Screen 0, Add 1.
 */
using System;

namespace UnityStandardAssets.ImageEffects
{
	[Serializable]
	public enum BloomScreenBlendMode
	{
		Screen = 0,
		Add = 1,
	}
}
