// Stand-in for the parts of Unity's Rect that the Flash games' drop targets use.
namespace UnityEngine
{
	public partial struct Rect
	{
		/// <summary>Whether the two rectangles share any area.</summary>
		public bool Overlaps(Rect other)
		{
			return other.x + other.width > x && other.x < x + width && other.y + other.height > y && other.y < y + height;
		}
	}
}
