/*
 * Tutorial step that runs a stored Action through Dispatch and counts as completed straight away.
 */
using System;
using Flunity.Utils;

namespace Engine.Tutorial {

	public class DelegateInvokeAction : TutorialActionBase {
		private Action _prop;

		public DelegateInvokeAction(Action prop) {
			_prop = prop;
		}

		public override void Invoke() {
			_prop.Dispatch();
			completed = true;
		}
	}
}
