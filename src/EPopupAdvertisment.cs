/*
 * Ad popup screen. OnAdd takes an AdvertismentData from the screen data and shows its texture. It
 * also wires the close and link buttons. A link click routes through the parental gate popup
 * before any URL is opened.
 */
using Engine.Abstract;
using Engine.Event_System.UI_Events;
using UnityEngine;
using UnityEngine.UI;

public class EPopupAdvertisment : BaseScreen
{
		public Button btnClose;
		public Button btnGoToLink;

		public Image contentImage;

		private AdvertismentData _data;

		protected override void OnAdd()
		{
				if (screenData != null && screenData is AdvertismentData)
				{
						_data = (AdvertismentData)screenData;
				}
				else
				{
						throw new UnityException("Please pass a AdvertismentData.");
				}

				RegisterButton(btnClose, OnExit);
				RegisterButton(btnGoToLink, OnLinkClick);
		
				// The sprite spans the whole texture, with its pivot at the bottom-left corner and
				// 100 pixels per unit.
				contentImage.sprite = Sprite.Create(_data.contentTexture, new Rect(0, 0, _data.contentTexture.width, _data.contentTexture.height), new Vector2(0, 0), 100);
		
				base.OnAdd();
		}

		private void OnLinkClick()
		{
				// Analytics and the URL open run only when the gate calls onComplete. This popup
				// closes right away, and the delegate still reads _data later.
				GameController.Instance.screenManager.ShowPopup(ScreenIds.Screens.PARENT_GATE_POPUP, new ParentalGatePopupData()
				{
						onComplete = delegate
						{
								UnityEngine.Analytics.Analytics.CustomEvent("ADVERTISING_CLICKED");
								Application.OpenURL (_data.link);

								return;
						}

				});
				OnExit();
		}

		protected override void OnExit()
		{
				
				GameController.Instance.screenManager.ClosePopup(screenId);
		}
}
