/*
 * Drives the bus's 3D model: it turns the model toward the move direction, toggles the back lights
 * and the selection sprite, and activates the child that matches the user's current bus skin.
 * Awake fetches the CarController and applies the skin, and UpdateView does nothing until Awake
 * has run.
 */
using UnityEngine;
using UnityEngine.UI;
using Flunity.Utils;
using Engine.Abstract;

namespace Engine.Car
{
	public class Car3dView : MonoBehaviour
	{
		public GameObject viewGO;
        public GameObject backLights;
        public GameObject selectSpite;

	    private CarController _carController;
		private bool _inited = false;

        public void UpdateView(Vector2 moveDirection, bool isBackLightOn)
        {
            if (!_inited)
                return;

            if (backLights.activeInHierarchy != isBackLightOn)
            {
                backLights.SetActive(isBackLightOn);
            }

			UpdateModel (moveDirection);
			UpdateUI ();
		}

		/// <summary>
		/// The angle is measured from (1,1) and stretched to 0–360 by the sign of the cross
		/// product's z, since Vector2.Angle gives only 0–180. Example: direction (1,-1) gives 90
		/// with z = -2, so 270. The z rotation eases toward it with factor 0.5 times speed, so a
		/// stopped car does not turn; the x tilt stays at 60.
		/// </summary>
		void UpdateModel (Vector2 moveDirection)
        {
            Vector2 f = new Vector2(1, 1);
            float angle = Vector2.Angle(f, moveDirection);
			Vector3 cross = Vector3.Cross(f, moveDirection);
            if (cross.z < 0)
            {
                angle = 360 - angle;
            }

            float curZ = this.viewGO.transform.rotation.eulerAngles.z;
            this.viewGO.transform.rotation = Quaternion.Euler(60, 0, Mathf.LerpAngle(curZ, angle, 0.5f * _carController.CurrentSpeed)); 
		}

		void UpdateUI () { 
            selectSpite.gameObject.SetActive(_carController.selected);
		}

		public void Awake()
		{
		    _carController = GetComponent<CarController>();
			_inited = true;
			InitSkin (MonoSingleton<GameController>.Instance.userInfo.currentBusSkin);
		}
		
		private void InitSkin (BusSkinType currentBusSkin) {
			foreach (var busSkin in EnumHelper.GetValues<BusSkinType>()) {
				var skinGo = GetSkinGo(busSkin) ;
				skinGo.SetActive(busSkin == currentBusSkin);
			}
		}

		/// <summary>
		/// Finds the child named bus_skin_ plus the skin's id from user info; each BusSkinType
		/// value needs such a child under viewGO.
		/// </summary>
		private GameObject GetSkinGo (BusSkinType skinType) {
			var skinGo = viewGO.transform.FindChild (string.Format("bus_skin_{0}", MonoSingleton<GameController>.Instance.userInfo.busSkinsNamesId[skinType])).gameObject;
			return skinGo;
		}
	}
}
