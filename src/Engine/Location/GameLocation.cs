/*
 * Holds the runtime state of a loaded location: references copied from its GameObject, camera
 * handlers, the task helper, level data and collected stars. Init wires these up, hooks bus
 * delivery and boarding events to adjust per-type delivery task counts, starts any level tutorial,
 * records the level as last played, then raises onInit. Zooming switches the audio snapshot and
 * shows or hides the UI unless visibility is locked. Destroy raises onDestroy before destroying
 * the data and clearing the game controller's location.
 */
namespace Engine.Location{
	using UnityEngine;
	using IsoTools;
	using System.Collections.Generic;
	using UnityEngine.EventSystems;
	using System.Linq;
	using Engine;
	using Engine.Abstract;
	using Flunity.Utils;
	using System;

	public class GameLocation{
		public MinigameCameraHandler minigameCamera;
		public LocationCameraController cameraController;
		public MapScrollAndZoom mapScrollCamera;
		public IsoWorld isoWorld;
		public Bounds bounds;
		public GameLocationGO gameObject;
		public EventSystem eventSystem;
		public Engine.Car.BusUIController locUIController;
		public TaskHelper taskHelper;
		public Engine.Car.CarBus bus;
		public LocationData data;
		bool _uiVisibleLocked;
		public int starsCollected = 0;
		public bool completeStarsAdded = false;
	
		public event Action onUiVisibleChanged;
		public event Action onDestroy;
		public event Action onZoomOut;
		public event Action onZoomIn;
		public event Action onInit;
		
		#region Zoom-In-Zoom-Out delegation
		public void OnZoomOut() {
			EventUtil.Dispatch(onZoomOut);
			GameController.Instance.audioMixerController.TransitionToSnapshot(AudioMixerSnapshotType.LOCATION_ZOOM_OUT, 1);
			this.SetUiVisible(false);
		}
		
		public void OnZoomIn() {
			EventUtil.Dispatch(onZoomIn);
			GameController.Instance.audioMixerController.TransitionToSnapshot(AudioMixerSnapshotType.LOCATION, 1);
			this.SetUiVisible(true);
		}	
		
		#endregion
		#region UIControl
		
		bool _uiVisible = true;
		
		public bool GetUiVisible() {
			return _uiVisible;
		}	
		
		public void SetUiVisible(bool value) {
			// Dispatches only on a real change. While locked, requests are dropped rather than
			// queued, so unlocking does not apply them later.
			if (_uiVisible != value && !_uiVisibleLocked) {
				_uiVisible = value;
				EventUtil.Dispatch(onUiVisibleChanged);
			}
		}
		
		public bool GetUiVisibleLocked() {
			return _uiVisibleLocked;
		}
		
		public void SetUiVisibleLocked(bool value) {
			_uiVisibleLocked = value;
		}

		#endregion

		
		
		public bool IsUIObjectHoveredByCursor() {
			bool overUi = false;
			Touch[] touches = Input.touches;
			// With touches present, any touch over UI or any touch that just ended counts as over
			// UI. Without touches, the UI check is made only while the left mouse button is held.
			if (Input.touchCount > 0) {
				foreach (Touch t in touches) {
					overUi = overUi || eventSystem.IsPointerOverGameObject(t.fingerId) || t.phase == TouchPhase.Ended;
				}
			} else if (Input.GetMouseButton(0)) {
				overUi = eventSystem.IsPointerOverGameObject ();
			}
			return overUi;
		}
		
		public void Init(GameLocationGO gameLocGO) {
			this.gameObject = gameLocGO;
			this.isoWorld = gameObject.isoWorld;
			this.bus = gameObject.bus;
			this.eventSystem = gameObject.eventSystem;
			this.locUIController = gameObject.locUIController;
			this.cameraController = gameObject.GetComponent<LocationCameraController>();
			this.bounds = gameObject.locationBounds.bounds;
			
			this.mapScrollCamera = new MapScrollAndZoom(isoWorld, bounds);
			this.minigameCamera = new MinigameCameraHandler(gameObject.uiCanvas);
			
			this.taskHelper = new TaskHelper(
				bus,
				GameObject.FindObjectsOfType<BusStop>(),
				GameObject.FindObjectsOfType<GasStation>(),
				gameObject.roadArrow
				);
			
			cameraController.RegisterHandler(mapScrollCamera);
			cameraController.RegisterHandler(minigameCamera);
			
			bus.onPassangerDeliver += OnPassangerDelivered;
			bus.onPassangerBoarded += OnPassangersBoarded;
			
			var tutorial = GameObject.FindObjectOfType<Engine.Tutorial.LevelTutorialBase>();
			if (tutorial != null) {
				tutorial.Init();
			}
			
			GameController.Instance.userInfo.LastLevelPlayed = data.levelID;
			
			_inited = true;
			EventUtil.Dispatch(onInit);
		}
		
		public bool MouseToWorldRaycast(string tag) {
			// The ray starts 10 units back along (-1,-1,1) from the mouse iso position and points
			// the opposite way, so it hits the first collider along that diagonal.
			Vector3 lightDirrection = new Vector3(-1,-1,1);
			Ray ray = new Ray(isoWorld.MouseIsoPosition() + lightDirrection*10, -lightDirrection); 
			RaycastHit hit = new RaycastHit();
			bool raycasted = Physics.Raycast(ray, out hit);
            bool hittedRightObject = raycasted && hit.transform.gameObject.tag == tag;
			return hittedRightObject;
		}
		
		public bool MouseToWorldRaycast(string tag, GameObject goToCompare) {
			Vector3 lightDirrection = new Vector3(-1,-1,1);
			Ray ray = new Ray(isoWorld.MouseIsoPosition() + lightDirrection*10, -lightDirrection); 
			RaycastHit hit = new RaycastHit();
			bool raycasted = Physics.Raycast(ray, out hit);
            bool hittedRightObject = raycasted && hit.transform.gameObject.tag == tag;
			// Additionally requires the hit object to be goToCompare itself.
			return hittedRightObject && hit.transform.gameObject == goToCompare;
		}
		
		
		public bool IsLevelComplete() {
			bool complete = true;
			// Every task must be completed, and an empty task list counts as complete.
			foreach(var item in data.tasks) {
				complete = item.completed && complete;
			}
			return complete;
		}
		
		private void OnPassangerDelivered(Data.Passangers.PassangerData passanger) {
			// Only the first delivery task matching the passenger's type is counted, and
			// passengers with no matching task are ignored. Boarding below decrements the waiting
			// count the same way.
			var task = data.deliveryTasks.Where(it => it.passangerType == passanger.type).FirstOrDefault();
			if (task != null) {
				task.deliveredCount++;
			}
		}
		
		private void OnPassangersBoarded(Data.Passangers.PassangerData passanger) {
			var task = data.deliveryTasks.Where(it => it.passangerType == passanger.type).FirstOrDefault();
			if (task != null) {
				task.waitingCount--;
			}
		}
		
		public void ApplySeatsConfig(List<Data.Minigames.BoardingGame.PupilSeatData> seats) {
			data.pupilsSeats = seats;
		}
		
		public void OnPassangerDisembark(Data.Passangers.PassangerData passanger) {
			if (passanger is Data.Passangers.PupilPassanger) {
				// Frees the seat held by this exact pupil instance, matched by reference.
				var seat = data.pupilsSeats.FirstOrDefault(it => it.currentPupil == passanger);
				if (seat != null) {
					seat.currentPupil = null;
				}
			}
		}
		
		bool _inited = false;
		
		public bool inited {
			get { return _inited; }
		}
		
		public void Destroy(){
			// onDestroy fires while data still exists. Citizens use it to unsubscribe and destroy
			// themselves.
			EventUtil.Dispatch(onDestroy);
			this.data.Destroy();
			GameController.Instance.location = null;
		}
	}
}
