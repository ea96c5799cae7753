/*
 * Pairs one boarding passenger's data with its renderer. The minigame controller uses it to record
 * the passenger, to tween its graphics through renderer and to remove it with Destroy, which only
 * detaches the renderer's clip.
 */
using Engine.Minigames;
using Data.Passangers;

namespace Engine.Minigames
{
    public class BoardingLumberjackController
    {
        private LumberjackPassanger _data;
        private LumberjackBoardingRenderer _renderer;

		public BoardingLumberjackController(LumberjackBoardingRenderer renderer, LumberjackPassanger data)
		{
			_renderer = renderer;
			_data = data;
		}

		public void Destroy()
		{
			_renderer.Destroy();
		}

		public LumberjackPassanger data
		{
			get
			{
				return _data;
			}
		}

		public LumberjackBoardingRenderer renderer
		{
			get
			{
				return _renderer;
			}
		}
    }
}
