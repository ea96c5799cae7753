/*
 * Shows passenger slots as icons tinted with the passenger type's color. Filled slots are opaque
 * and empty slots are faded. Changing either count redraws the icons.
 */
using System.Collections.Generic;
using Data.Passangers;
using UnityEngine;
using UnityEngine.UI;

public class PassangerVisualisationPanel : MonoBehaviour
{
		public List <Image> icons;
		private int _defaultPassangersCount;
		private int _passangersCount;
		public bool withEmptyPlaces;

		private Color _color;

		public void Init(int defaultPasssangersCount, PassangerType type)
		{
				_defaultPassangersCount = defaultPasssangersCount;
				_color = PassangerData.passangerColors [type];
				Refresh();
		}

		private void Refresh()
		{
				// Example: default 5, passengers 2. With empty places, 5 icons show, the first 2
				// at full alpha and 3 at 0.4. Without empty places, only 2 show. Icons past the
				// end of the list are never shown.
				int iconsCount = withEmptyPlaces ? _defaultPassangersCount : _passangersCount;
				for (int i = 0; i < icons.Count; i++)
				{
						Image icon = icons [i];
						icon.gameObject.SetActive(i < iconsCount);
						icon.color = i < _passangersCount ? new Color(_color.r, _color.g, _color.b, 1) : new Color(_color.r, _color.g, _color.b, 0.4f);
				}
		}

		public int defaultPassangersCount
		{
				get {
						return _defaultPassangersCount;
				}
				set {
						_defaultPassangersCount = value;
						Refresh();
				}
		}

		public int passangersCount
		{
				get {
						return _passangersCount;
				}
				set {
						_passangersCount = value;
						Refresh();
				}
		}
}
