/*
 * Wraps one puzzle piece of the boarding minigame. The static Init collects every clip resource
 * under the figures folder of the boarding bundle, with its file name as the type. Each instance
 * creates the FlashBundles class of that name and starts as a silhouette. Two figures match when
 * their types are equal and their rotations agree within 0.2 radians; if the clip has a child
 * named s_h, a half-turn difference also matches. Init must run before GetFigureByRes, which
 * FormData uses to recognise pieces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FlashBundles;
using Flunity;
using Flunity.Internal;

namespace Engine.Minigames
{
	public class LumberjackFigure
	{
		public const float ROTATION_COMPARE_DELTA = 0.2f;

		private static List<FigureData> _figures;
		private FigureData _data;
		private FigureState _state;
		private MovieClip _content;
		private bool _horizontalSemetric;

		public LumberjackFigure(FigureData data)
		{
			_data = data;
			// The type name is built from the resource's file name, so each figure file needs a
			// class of the same name in the FlashBundles namespace.
			_content = Activator.CreateInstance(Type.GetType("FlashBundles." + data.type)) as Flunity.MovieClip;
			SetState(FigureState.SILUETE);
			_horizontalSemetric = _content.GetChildByName("s_h") != null;
		}

		public static void Init()
		{
			_figures = new List<FigureData>();
            foreach (KeyValuePair<string, Flunity.Internal.IResource> pair in LumberjackBoardingBundle.instance.resources)
			{
				if (pair.Key.Contains("LumberjackBoardingBundle/anim/figures/"))
				{
					FigureData data = new FigureData(pair.Value as MovieClipResource, Path.GetFileName(pair.Key));
					_figures.Add(data);
				}
			}
		}

		public static FigureData GetFigureByRes(MovieClipResource res)
		{
			// Finds a figure by resource reference and returns null when no collected figure uses
			// that resource.
			return _figures.FirstOrDefault(it => it.res == res);
		}

		public bool IsSame(LumberjackFigure figure)
		{
			return _data.type == figure.data.type && IsSameRotation(figure);
		}

		public bool IsSameRotation(LumberjackFigure figure)
		{
			// Both rotations are reduced modulo 2π before comparing, so 0.1 and 6.38 both become
			// about 0.1 and match.
			bool value1 = Math.Abs(_content.rotation % (float)(Math.PI * 2f) - figure.content.rotation % (float)(Math.PI * 2f)) < ROTATION_COMPARE_DELTA;
			// For a shape with the s_h child, a turn of π looks the same, so this rotation plus π
			// is compared as well.
			bool value2 = _horizontalSemetric ? Math.Abs((_content.rotation + (float)Math.PI) % (float)(Math.PI * 2f) - figure.content.rotation % (float)(Math.PI * 2f)) < ROTATION_COMPARE_DELTA : false;
			bool value = value1 || value2;
			if (value)
			{
				return true;
			}
			return false;
		}

		public void Destroy()
		{

			_content.DetachFromParent();
		}

		public void SetState(FigureState state)
		{
			switch (state)
			{
				case FigureState.SILUETE:
					// Frame 1 of each figure clip is the silhouette and frame 0 is the full
					// picture.
					_content.currentFrame = 1;
					break;
				case FigureState.FULL:
					_content.currentFrame = 0;
					break;
			}
			_state = state;
		}

		public FigureData data
		{
			get { return _data; }
		}

		public MovieClip content
		{
			get { return _content; }
		}

		public FigureState state
		{
			get { return _state; }
		}
	}
}
