/*
 * Pairs an ad image texture with the link it leads to.
 */
using UnityEngine;

public class AdvertismentData
{
		public Texture2D contentTexture;
		public string link;

		public AdvertismentData(Texture2D contentTexture, string link)
		{
				this.link = link;
				this.contentTexture = contentTexture;
		}
}
