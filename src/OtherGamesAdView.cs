/*
 * Holds an icon, a description text, and link-open and load-complete events for a game ad.
 */
using System;
using Engine.Abstract;
using Flunity.Utils;
using Statistics;
using UnityEngine;
using UnityEngine.UI;

public class OtherGamesAdView : MonoBehaviour
{
		public event Action <string> onOpenLink;

		public event Action onLoadComplete;

		public Image icon;
		public Text description;
}
