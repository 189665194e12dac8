/*
 * Serializable levels declared high to low; the value rises with quality: Low 0, Medium 1, High 2.
 */
using System;

namespace UnityStandardAssets.Water
{
	[Serializable]
	public enum WaterQuality
	{
		High = 2,
		Medium = 1,
		Low = 0
	}
}
