// Stand-in for the Spine runtime (skeletal animation): a skeleton with the skins its data holds,
// the skin set and its flip. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class Skeleton
	{
		internal List<string> skins;

		internal string skin { get; private set; }

		public bool FlipX { get; set; }

		public void SetSkin(string skinName)
		{
			if (!skins.Contains(skinName))
			{
				throw new ArgumentException("Skin not found: " + skinName);
			}
			skin = skinName;
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonRenderer : MonoBehaviour
	{
		public string initialSkinName;
		/// <summary>The skins of the skeleton's data.</summary>
		public List<string> skins = new List<string>();
		Skeleton _skeleton;

		public Skeleton skeleton
		{
			get
			{
				if (_skeleton == null)
				{
					_skeleton = new Skeleton { skins = skins };
					if (!string.IsNullOrEmpty(initialSkinName))
					{
						_skeleton.SetSkin(initialSkinName);
					}
				}
				return _skeleton;
			}
		}
	}

	public class SkeletonAnimator : SkeletonRenderer
	{
	}
}
