/*
 * Creates one RadioControl per bus and enables only the one at the selected index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Engine.Abstract;

public class SelectedBusRadioControlController : MonoBehaviour
{
		private int _busesCount;
		public GameObject indexPref;
		private List <RadioControl> radioControls = new List<RadioControl>();

		public void Init(int maxCount)
		{
				_busesCount = maxCount;
				for (int i = 0; i < maxCount; i++)
				{
						GameObject go = (GameObject)Instantiate(indexPref, transform, false);
						
						radioControls.Add(go.GetComponent <RadioControl>());
				}
		}

		public void UpdateView(int selectedIndex)
		{
				// Covers the first _busesCount controls; a selected index outside that range
				// leaves all of them disabled.
				for (int i = 0; i < _busesCount; i++)
				{
						radioControls [i].SetState(i == selectedIndex ? RadiControlState.ENABLED : RadiControlState.DISABLED);
				}
		}
}
