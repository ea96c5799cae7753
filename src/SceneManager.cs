/*
 * Loads scenes asynchronously using the string value of a Scenes member. It can show the loader
 * screen, and can open a screen with data once loading ends. Every Load overload records the
 * target and enters LOAD_INIT before starting. Progress and completion are only picked up when
 * RefreshStatus is called, so RefreshStatus has to be polled until isLoading turns false.
 */
using Engine.Abstract;
using UnityEngine;
using StringEnums;

public class SceneManager
{
		/// <summary>
		/// Each member's StringValue is the scene name passed to LoadSceneAsync.
		/// </summary>
		public enum Scenes
		{
				[StringValue("null")] NULL,
				[StringValue("scn_main_menu")] MAIN_MENU_SCENE,
				[StringValue("scn_level_1")] LEVEL_1_SCENE,
				[StringValue("scn_level_2")] LEVEL_2_SCENE,
				[StringValue("scn_level_3")] LEVEL_3_SCENE,
				[StringValue("scn_level_4")] LEVEL_4_SCENE,
				[StringValue("scn_level_5")] LEVEL_5_SCENE,
				[StringValue("scn_level_6")] LEVEL_6_SCENE,
				[StringValue("scn_level_7")] LEVEL_7_SCENE,
				[StringValue("scn_level_8")] LEVEL_8_SCENE,
				[StringValue("scn_level_9")] LEVEL_9_SCENE
		}

		private enum LoadingState
		{
				LOAD_IDLE,
				LOAD_INIT,
				LOAD_READY
		}

		/// <summary>
		/// Seconds of real time spent in LOAD_READY before returning to idle.
		/// </summary>
		private const float LOADING_DELAY = 5.0f; //5SEC
		private AsyncOperation _asyncSceneLoadingOperation;
		public bool isLoading;
		private string _nextSceneName = string.Empty;
		private SceneManager.LoadingState _currentLoadingState = SceneManager.LoadingState.LOAD_IDLE;
		private float _lastTimeSinceLoad = 0.0f;
		private BaseScreen _sceneLoaderScreen;
		/// <summary>
		/// Defaults to NULL, the first enum member, so no screen opens after loading unless an
		/// overload sets it. It is reset to NULL after use.
		/// </summary>
		private ScreenIds.Screens _screenToOpen;
		private object _data;

		/// <summary>
		/// Neither _screenToOpen nor _data is reset here, so values from an earlier call that never
		/// finished stay in place.
		/// </summary>
		public void Load(Scenes sceneToLoad, bool withPreloader)
		{
				_nextSceneName = sceneToLoad.GetStringValue();
				_currentLoadingState = LoadingState.LOAD_INIT;

				StartSceneLoading(withPreloader);
		}

		public void Load(Scenes sceneToLoad, ScreenIds.Screens screenToOpen, bool withPreloader)
		{
				_nextSceneName = sceneToLoad.GetStringValue();
				_currentLoadingState = LoadingState.LOAD_INIT;
				_screenToOpen = screenToOpen;

				StartSceneLoading(withPreloader);
		}

		public void Load(Scenes sceneToLoad, ScreenIds.Screens screenToOpen, object data, bool withPreloader)
		{
				_nextSceneName = sceneToLoad.GetStringValue();
				_currentLoadingState = LoadingState.LOAD_INIT;
				_screenToOpen = screenToOpen;
				_data = data;

				StartSceneLoading(withPreloader);
		}

		/// <summary>
		/// Always shows the preloader.
		/// </summary>
		public void Load(SceneData data)
		{
				_nextSceneName = data.sceneToLoad.GetStringValue();
				_currentLoadingState = LoadingState.LOAD_INIT;
				_screenToOpen = data.screenToOpen;
				_data = data.data;

				StartSceneLoading(true);	
		}

		private void StartSceneLoading(bool withPreloader)
		{
				if (_currentLoadingState == LoadingState.LOAD_INIT)
				{
						// With an empty name only a message is logged; isLoading keeps its value
						// and the state stays LOAD_INIT.
						if (!string.IsNullOrEmpty(_nextSceneName))
						{
								if (withPreloader)
								{
										_sceneLoaderScreen = GameController.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_LOADER);
								}
								isLoading = true;
								_asyncSceneLoadingOperation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(_nextSceneName);
						}
						else
						{
								Debug.Log("There is no Scene to Load");
						}
				}
		}

		public void RefreshStatus()
		{
				if ((isLoading == true) && (_asyncSceneLoadingOperation != null))
				{
						switch (_currentLoadingState)
						{
								case LoadingState.LOAD_INIT:
										if (_sceneLoaderScreen != null)
										{
												// Passes the operation's progress, a value from 0 to
												// 1, to the loader screen on each call.
												_sceneLoaderScreen.UpdateStatus(_asyncSceneLoadingOperation.progress);
										}
										if (_asyncSceneLoadingOperation.isDone)
										{
												_lastTimeSinceLoad = Time.realtimeSinceStartup;
												_currentLoadingState = LoadingState.LOAD_READY;
												isLoading = false;
												// The screen data is cleared along with the id, so
												// the next load starts without it.
												if (_screenToOpen != ScreenIds.Screens.NULL)
												{
														GameController.Instance.screenManager.ShowScreen(_screenToOpen, _data);
														_data = null;
														_screenToOpen = ScreenIds.Screens.NULL;
												}
										}
										break;

								case LoadingState.LOAD_READY:
										// Example: loading finished at 12.0 s real time, so idle
										// is reached on the first call at 17.0 s or later.
										if (Time.realtimeSinceStartup >= _lastTimeSinceLoad + LOADING_DELAY)
										{
												isLoading = false;
												_currentLoadingState = LoadingState.LOAD_IDLE;
										}
										break;
						} //end of switch
				}
		}

}
