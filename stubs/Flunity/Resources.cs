// Stand-in for Flunity's resource bundles: a bundle holds its static resources by path; loading
// is immediate, and a movie clip resource makes the generated class of the same name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Flunity.Internal;

namespace Flunity.Internal
{
	public interface IResource
	{
		string path { get; }

		void Load();

		void Unload();
	}
}

namespace Flunity
{
	public class ResourceBase : IResource
	{
		public ResourceBase(string path)
		{
			this.path = path;
		}

		public string path { get; private set; }

		public bool isLoaded { get; private set; }

		public void Load()
		{
			isLoaded = true;
		}

		public void Unload()
		{
			isLoaded = false;
		}
	}

	public class SpriteResource : ResourceBase
	{
		public SpriteResource(string path) : base(path)
		{
		}
	}

	public class FontResource : ResourceBase
	{
		public FontResource(string path) : base(path)
		{
		}
	}

	public class MovieClipResource : ResourceBase
	{
		Type _type;

		public MovieClipResource(string path) : base(path)
		{
		}

		public DisplayObject CreateInstance()
		{
			if (_type == null)
			{
				string name = Path.GetFileName(path);
				_type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(it => it.GetTypes()).FirstOrDefault(it => it.Name == name && typeof(MovieClip).IsAssignableFrom(it));
			}
			return _type != null ? (DisplayObject)Activator.CreateInstance(_type) : new MovieClip(this);
		}
	}

	public class ResourceBundle
	{
		public event Action<ResourceBundle> Loaded;

		public Dictionary<string, IResource> resources { get; set; }

		public bool isLoaded { get; private set; }

		public void Load()
		{
			foreach (IResource resource in resources.Values)
			{
				resource.Load();
			}
			isLoaded = true;
			if (Loaded != null)
			{
				Loaded(this);
			}
		}

		public void Unload()
		{
			foreach (IResource resource in resources.Values)
			{
				resource.Unload();
			}
			isLoaded = false;
		}
	}

	/// <summary>The bundle's resources are its static fields.</summary>
	public class ContentBundle : ResourceBundle
	{
		protected ContentBundle()
		{
			resources = GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
				.Select(it => it.GetValue(null)).OfType<IResource>().ToDictionary(it => it.path);
		}
	}
}
