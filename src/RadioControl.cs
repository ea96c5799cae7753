/*
 * On/off indicator whose state only toggles the enabled sprite. Awake starts it disabled, so
 * owners set the state after it is created.
 */
using UnityEngine;
using UnityEngine.UI;

public class RadioControl : MonoBehaviour
{
		public Image bgSprite;
		public Image enabledSprite;

		public int index;

		private RadiControlState _state;

		private void Awake()
		{
				SetState(RadiControlState.DISABLED);
		}

		public void SetState(RadiControlState state)
		{
				_state = state;
				enabledSprite.enabled = _state == RadiControlState.ENABLED;
		}
}
