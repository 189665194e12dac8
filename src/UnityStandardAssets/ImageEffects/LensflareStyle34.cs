/*
 * Serializable styles with explicit values: Ghosting 0, Anamorphic 1, Combined 2.
 */
using System;

namespace UnityStandardAssets.ImageEffects
{
	[Serializable]
	public enum LensflareStyle34
	{
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
}
