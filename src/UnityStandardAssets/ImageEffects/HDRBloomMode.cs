/*
 * Serializable three-way setting with explicit values: Auto 0, On 1, Off 2.
 */
using System;

namespace UnityStandardAssets.ImageEffects
{
	[Serializable]
	public enum HDRBloomMode
	{
		Auto = 0,
		On = 1,
		Off = 2
	}
}
