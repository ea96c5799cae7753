/*
 * Builds puzzle forms for the boarding minigame. Init loads the bundle, turns every resource under
 * the forms folder into a FormData and unloads the bundle. Each FormData loads its clip once and
 * keeps the child clips that match a known figure, with their position and rotation. A
 * LumberjackFiguresForm places one silhouette figure per entry and raises onSolved when
 * UpdateState finds every figure full. LumberjackFigure.Init must have run before the forms are
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FlashBundles;
using Flunity;
using Flunity.Internal;
using Flunity.Utils;

namespace Engine.Minigames
{
	public class LumberjackFiguresForm : DisplayContainer
	{
		private FormData _data;
		private List<LumberjackFigure> _figures = new List<LumberjackFigure>();
		public static List<FormData> forms;

		public event Action<LumberjackFiguresForm> onSolved;

		public LumberjackFiguresForm(FormData data)
		{
			_data = data;
			CreateFormFromData();
		}

		public static void Init()
		{
			// The handler unsubscribes itself, so each Init call reads the forms once.
			LumberjackBoardingBundle.instance.Loaded += OnResourceBundleLoaded;
			LumberjackBoardingBundle.instance.Load();
		}

		private static void OnResourceBundleLoaded(ResourceBundle sender)
		{
			LumberjackBoardingBundle.instance.Loaded -= OnResourceBundleLoaded;
			forms = new List<FormData>();
            foreach (KeyValuePair<string, Flunity.Internal.IResource> pair in LumberjackBoardingBundle.instance.resources)
			{
				if (pair.Key.Contains("LumberjackBoardingBundle/anim/forms/"))
				{
					FormData data = new FormData(pair.Value as MovieClipResource, Path.GetFileName(pair.Key));
					forms.Add(data);
				}
			}
			// The bundle is unloaded right after the form list is read, so the boarding controller
			// loads it again for play.
			LumberjackBoardingBundle.instance.Unload();
		}

		private void CreateFormFromData()
		{
			// figures and figureTransforms are filled together, so index i in both lists describes
			// the same piece.
			for (int i = 0; i < data.figures.Count; i++)
			{
				LumberjackFigure figure = new LumberjackFigure(data.figures[i]);
				figure.content.position = data.figureTransforms[i].position;
				figure.content.rotation = data.figureTransforms[i].rotation;
				AddChild(figure.content);
                _figures.Add(figure);
			}
		}

		public void UpdateState()
		{
			// isSolved starts true, so a form with no figures counts as solved at once.
			bool isSolved = true;
			foreach (LumberjackFigure figure in _figures)
			{
				isSolved = isSolved && figure.state == FigureState.FULL;
			}
			if (isSolved)
			{
				EventUtil.Dispatch(onSolved, this);
			}
		}

		public LumberjackFigure[] GetFiguresByType(string type)
		{
			// Returns every figure of that type, or an empty array when none match.
			return _figures.Where(it => it.data.type == type).ToArray();
		}

		public FormData data
		{
			get { return _data; }
		}
	}

    public class FormData
	{
		private MovieClipResource _res;

		private string _name;
		private List<FigureData> _figures;
		private List<FigureTransform> _figureTransforms;

		public FormData(MovieClipResource res, string name)
		{
            _name = name;
			_res = res;
			FillFiguresCollection();
		}

		private void FillFiguresCollection()
		{
			_figures = new List<FigureData>();
			_figureTransforms = new List<FigureTransform>();
			_res.Load();
			MovieClip instance = res.CreateInstance() as MovieClip;
            // Only direct children that are MovieClips are looked at, and those whose resource is
            // not a known figure are skipped.
            foreach (DisplayObject obj in instance.children.Where(it => it is MovieClip))
			{
				MovieClip clip = obj as MovieClip;
				FigureData figure = LumberjackFigure.GetFigureByRes(clip.res);
				if (figure != null)
				{
					_figures.Add(figure);
					float rot = clip.rotation;
					// A negative rotation is brought into range, so -1.0 becomes about 5.28. A
					// rotation that is already positive is left as is, so 7 stays 7.
					while (rot < 0)
					{
						rot += (float)(Math.PI * 2);
                        rot %= (float)(Math.PI * 2);
					}
					_figureTransforms.Add(new FigureTransform
					{
						position = clip.position,
						rotation = rot
					});
				}
			}
			// The clip resource is unloaded once its layout has been copied out.
			_res.Unload();
		}

		public MovieClipResource res
		{
			get
			{
				return _res;
			}
		}

		public string name
		{
			get
			{
				return _name;
			}
		}

        public List<FigureData> figures
		{
			get
			{
				return _figures;
			}
		}

		public List<FigureTransform> figureTransforms
		{
			get
			{
				return _figureTransforms;
			}
		}
	}
}
