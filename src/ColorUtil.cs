using UnityEngine;

namespace Utils
{
	public static class ColorUtil
	{
		/// <summary>
		/// A colour from 0-255 channels, e.g. (255, 150, 50, 255) is opaque orange.
		/// </summary>
		public static Color FromRGB(int r, int g, int b, int a)
		{
			return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
		}
	}
}
