/*
 * Pairs a worker passenger's data with its renderer and exposes both. Destroy passes straight to
 * the renderer.
 */
using Flunity;
using Flunity.Utils;
using Flunity.Common;
using Data.Passangers;

namespace Engine.Minigames
{
	public class BoardingWorkerController
	{
		WorkerBoardingRenderer _renderer;
		WorkerPassanger _data;

		public BoardingWorkerController (WorkerBoardingRenderer renderer, WorkerPassanger data)
		{
			_data = data;
			_renderer = renderer;
		}

		public void Destroy()
		{
			_renderer.Destroy();
		}

		public WorkerPassanger data
		{
			get
			{
				return _data;
			}
		}

		public WorkerBoardingRenderer renderer {
			get {
				return _renderer;
			}
		}
	}
}
