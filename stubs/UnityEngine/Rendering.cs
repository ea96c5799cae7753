// Stand-in for Unity's renderers: a Renderer is drawn while enabled, a SpriteRenderer draws its
// sprite. Nothing is drawn here; the state is kept.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}
}
