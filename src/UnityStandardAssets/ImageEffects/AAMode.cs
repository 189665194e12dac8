/*
 * Serializable list of seven modes numbered 0 to 6 in declared order.
 */
using System;

namespace UnityStandardAssets.ImageEffects
{
	[Serializable]
	public enum AAMode
	{
		FXAA2,
		FXAA3Console,
		FXAA1PresetA,
		FXAA1PresetB,
		NFAA,
		SSAA,
		DLAA,
	}
}
