using Flunity.Utils;
using Engine.Abstract;

namespace Engine.Minigames
{
	public partial class LumberjacksBoardingPanel
	{
		/// <summary>
		/// Plays the solved sound and the board-complete effect; onCurrentFormSolved is raised only
		/// when the effect ends, so the next form never replaces this one inside the drop that
		/// solved it.
		/// </summary>
		void OnFormSolved (LumberjackFiguresForm form)
		{
			MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.form_solved);
			PlayBoardCompleteEffect (() => EventUtil.Dispatch (onCurrentFormSolved));
		}
	}
}
