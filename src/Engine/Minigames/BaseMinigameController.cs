/*
 * Base for the minigame screens. A subclass starts loading its bundles in LoadResourceBundle and
 * then calls OnResourceBundleLoaded. That call sizes the FlashStage to the RectTransform, centres
 * and scales the root, and clears it. It then builds the scene through InitScene and
 * ConfigSceneElements, marks the game active and raises readyEvent, in that order.
 */
using Flunity;
using Flunity.UserInterface;
using Flunity.UserInterface.Controls;
using Flunity.Utils;
using UnityEngine;
using System;

namespace Engine.Minigames
{
    public abstract class BaseMinigameController : MonoBehaviour
	{
		public event Action readyEvent;

		protected DisplayContainer root;
		protected DisplayContainer sceneContainer;
		protected FlashStage stage;
		protected bool resourcesLoaded;
		private bool _isActive;

		public bool IsActive
		{
			get
			{
				return _isActive;
			}

			set
			{
				// OnAcctiveChanged fires only when the value really changes, so setting the same
				// value twice does nothing.
				if (_isActive != value)
				{
					_isActive = value;
					OnAcctiveChanged();
				}
			}
		}

		protected abstract void LoadResourceBundle();

		protected virtual void OnAcctiveChanged()
		{
		}

		protected virtual void OnResourceBundleLoaded(ResourceBundle sender)
		{
			stage = GetComponent<FlashStage>();
			Rect rect = GetComponent<RectTransform>().rect;
			stage.height = (int)rect.height;
			stage.width = (int)rect.width;
			root = stage.root;
			// The root sits at the stage centre, so scene children use coordinates measured from
			// the middle of the screen.
			root.position = new Vector2(stage.width / 2, stage.height / 2);
			root.scaleXY = GetRootScale();
			// Any children already on the root are dropped before InitScene adds the new scene
			// container.
			root.RemoveChildren();
			InitScene();
			ConfigSceneElements();
			IsActive = true;
			EventUtil.Dispatch(readyEvent);
		}

		protected virtual void InitScene()
		{
			sceneContainer = new DisplayContainer();
			root.AddChild(sceneContainer);
		}

		public virtual void OnDestroy()
		{
		}

		protected virtual void ConfigSceneElements()
		{
		}

		protected float GetRootScale()
		{
			// The scale is the stage height over 1536, so a 768-pixel-tall stage gives 0.5.
			return stage.height / 1536f;
		}
    }
}
