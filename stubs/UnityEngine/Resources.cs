// Stand-in for Unity's Resources folder, TextAsset and Instantiate: a prefab is the JSON file
// <output>/Resources/<path>.prefab (the format is in DESIGN.md), read into a GameObject outside
// the scene; Instantiate deep-copies a hierarchy with its serialized fields, pointing references
// inside the copied hierarchy at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Resources
	{
		internal static string root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static Object Load(string path)
		{
			return Prefabs.Load(path);
		}
	}

	public class TextAsset : Object
	{
		internal string content;

		public string text
		{
			get { return content; }
		}
	}

	/// <summary>Reads a JSON object into the type's serialized fields, inherited ones included.</summary>
	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return (T)Prefabs.Read(doc.RootElement, typeof(T), null);
			}
		}
	}

	internal static class Prefabs
	{
		static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), Object> _assets = new Dictionary<(Type, string), Object>();
		const BindingFlags FIELDS = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void Clear()
		{
			_loaded.Clear();
			_assets.Clear();
		}

		internal static Object Load(string path)
		{
			Object result;
			if (_loaded.TryGetValue(path, out result))
			{
				return result;
			}
			string file = Path.Combine(Resources.root, path);
			if (File.Exists(file + ".prefab"))
			{
				using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file + ".prefab")))
				{
					var fields = new List<(Component, JsonElement)>();
					GameObject go = Build(doc.RootElement, null, fields);
					foreach (var (component, json) in fields)
					{
						foreach (JsonProperty p in json.EnumerateObject().Where(it => it.Name != "type"))
						{
							Set(component, p.Name, p.Value, go);
						}
					}
					result = go;
				}
			}
			else if (File.Exists(file + ".json") || File.Exists(file + ".txt"))
			{
				result = new TextAsset { name = Path.GetFileName(path), content = File.ReadAllText(File.Exists(file + ".json") ? file + ".json" : file + ".txt") };
			}
			_loaded[path] = result;
			return result;
		}

		static GameObject Build(JsonElement json, Transform parent, List<(Component, JsonElement)> fields)
		{
			JsonElement[] components = json.TryGetProperty("components", out JsonElement c) ? c.EnumerateArray().ToArray() : new JsonElement[0];
			bool rect = parent is RectTransform || components.Any(it => it.GetProperty("type").GetString() == "RectTransform");
			GameObject go = new GameObject(json.GetProperty("name").GetString(), false, rect);
			if (json.TryGetProperty("active", out JsonElement active))
			{
				go.activeSelfValue = active.GetBoolean();
			}
			if (json.TryGetProperty("tag", out JsonElement tag))
			{
				go.tag = tag.GetString();
			}
			if (json.TryGetProperty("layer", out JsonElement layer))
			{
				go.layer = layer.GetInt32();
			}
			if (parent != null)
			{
				go.transform.parentValue = parent;
				parent.children.Add(go.transform);
			}
			foreach (JsonElement component in components)
			{
				string type = component.GetProperty("type").GetString();
				Component target = go.transform;
				if (type != "Transform" && type != "RectTransform")
				{
					target = (Component)Activator.CreateInstance(FindType(type), true);
					go.Attach(target);
				}
				fields.Add((target, component));
			}
			if (json.TryGetProperty("children", out JsonElement children))
			{
				foreach (JsonElement child in children.EnumerateArray())
				{
					Build(child, go.transform, fields);
				}
			}
			return go;
		}

		static Type FindType(string name)
		{
			Type[] types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(it => it.GetTypes()).Where(it => typeof(Component).IsAssignableFrom(it)).ToArray();
			return types.FirstOrDefault(it => it.FullName == name) ?? types.Single(it => it.Name == name);
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(FIELDS))
				{
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
					{
						yield return f;
					}
				}
			}
		}

		static void Set(object target, string name, JsonElement value, GameObject root)
		{
			FieldInfo field = SerializedFields(target.GetType()).FirstOrDefault(it => it.Name == name);
			if (field != null)
			{
				field.SetValue(target, Read(value, field.FieldType, root));
				return;
			}
			PropertyInfo property = target.GetType().GetProperty(name);
			if (property == null || !property.CanWrite)
			{
				throw new UnityException("Prefab " + root.name + ": " + target.GetType().Name + " has no field " + name);
			}
			property.SetValue(target, Read(value, property.PropertyType, root));
		}

		internal static object Read(JsonElement value, Type type, GameObject root)
		{
			if (value.ValueKind == JsonValueKind.Null)
			{
				return null;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
				{
					string path = value.GetString();
					GameObject go = path.StartsWith("res:") ? (GameObject)Load(path.Substring(4)) : Find(root, path);
					return type == typeof(GameObject) ? (object)go : go.components.FirstOrDefault(type.IsInstanceOfType);
				}
				return Asset(type, value);
			}
			if (type.IsEnum)
			{
				return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt32());
			}
			if (type == typeof(string))
			{
				return value.GetString();
			}
			if (type.IsPrimitive || type == typeof(decimal))
			{
				return Convert.ChangeType(value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False ? (object)value.GetBoolean() : value.GetDouble(), type);
			}
			if (type.IsArray)
			{
				JsonElement[] items = value.EnumerateArray().ToArray();
				Array array = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++)
				{
					array.SetValue(Read(items[i], type.GetElementType(), root), i);
				}
				return array;
			}
			if (typeof(IList).IsAssignableFrom(type))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement item in value.EnumerateArray())
				{
					list.Add(Read(item, type.GetGenericArguments()[0], root));
				}
				return list;
			}
			object result = Activator.CreateInstance(type, true);
			foreach (JsonProperty p in value.EnumerateObject())
			{
				FieldInfo field = SerializedFields(type).FirstOrDefault(it => it.Name == p.Name);
				if (field != null)
				{
					field.SetValue(result, Read(p.Value, field.FieldType, root));
				}
			}
			return result;
		}

		/// <summary>Missing art is blank: an asset of that name, the same one each time it is named.</summary>
		static Object Asset(Type type, JsonElement value)
		{
			if (type == typeof(Audio.AudioMixer))
			{
				return new Audio.AudioMixer(value.GetProperty("groups").EnumerateArray().Select(it => it.GetString()), value.GetProperty("snapshots").EnumerateArray().Select(it => it.GetString()));
			}
			string name = value.GetString();
			Object asset;
			if (!_assets.TryGetValue((type, name), out asset))
			{
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				_assets[(type, name)] = asset;
			}
			return asset;
		}

		static GameObject Find(GameObject root, string path)
		{
			Transform t = root.transform;
			foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
			{
				t = t.children.FirstOrDefault(it => it.name == part);
				if (t == null)
				{
					throw new UnityException("Prefab " + root.name + " has no object " + path);
				}
			}
			return t.gameObject;
		}

		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
		{
			// A null original fails here with a NullReferenceException, while Unity's Instantiate
			// throws an ArgumentException.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.Where(it => it.Key is Component))
			{
				foreach (FieldInfo field in SerializedFields(pair.Key.GetType()))
				{
					object value;
					if (Copy(field.GetValue(pair.Key), map, out value))
					{
						field.SetValue(pair.Value, value);
					}
				}
			}
			if (parent != null)
			{
				copy.transform.SetParent(parent, worldPositionStays);
			}
			foreach (GameObject go in map.Values.OfType<GameObject>())
			{
				go.inScene = true;
				Player.objects.Add(go);
			}
			Player.ActiveChanged(copy, false);
			return map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false, source.transform is RectTransform);
			go.activeSelfValue = source.activeSelfValue;
			go.tag = source.tag;
			go.layer = source.layer;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component component in source.components.Skip(1))
			{
				Component c = (Component)Activator.CreateInstance(component.GetType(), true);
				go.Attach(c);
				map[component] = c;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject c = Clone(child.gameObject, map);
				c.transform.parentValue = go.transform;
				go.transform.children.Add(c.transform);
			}
			return go;
		}

		/// <summary>What Unity serializes is copied: plain values, object references (mapped), lists, arrays and [Serializable] classes.</summary>
		static bool Copy(object value, Dictionary<Object, Object> map, out object result)
		{
			result = value;
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return true;
			}
			if (value is Object o)
			{
				Object mapped;
				result = map.TryGetValue(o, out mapped) ? mapped : o;
				return true;
			}
			Type type = value.GetType();
			if (value is IList list && (type.IsArray || type.IsGenericType))
			{
				IList copy = type.IsArray ? (IList)Array.CreateInstance(type.GetElementType(), list.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < list.Count; i++)
				{
					object item;
					Copy(list[i], map, out item);
					if (type.IsArray)
					{
						copy[i] = item;
					}
					else
					{
						copy.Add(item);
					}
				}
				result = copy;
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false))
			{
				result = Activator.CreateInstance(type, true);
				foreach (FieldInfo field in SerializedFields(type))
				{
					object item;
					if (Copy(field.GetValue(value), map, out item))
					{
						field.SetValue(result, item);
					}
				}
				return true;
			}
			return false;
		}
	}
}
