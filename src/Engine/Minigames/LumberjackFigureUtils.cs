/*
 * Small data types for the boarding puzzle. FigureData pairs a figure's clip resource with the
 * file name used as its type, and FigureTransform keeps one placement's position and rotation.
 */
using FlashBundles;
using Flunity;
using Flunity.Internal;

namespace Engine.Minigames
{
	public class FigureData
	{
		private MovieClipResource _res;
		private readonly string _name;

		public FigureData(MovieClipResource res, string name)
		{
			_name = name;
			_res = res;
		}

		public MovieClipResource res
		{
			get
			{
				return _res;
			}
		}

		public string type
		{
			get
			{
				return _name;
			}
		}
	}

	public class FigureTransform
	{
		public UnityEngine.Vector2 position;
		public float rotation;
	}
}
