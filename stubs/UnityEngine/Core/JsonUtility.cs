// Stand-in for the Unity engine (core: JsonUtility): written from the program's callers.
// Hands on to Newtonsoft.Json, reading only the fields Unity serializes (public or [SerializeField];
// see Serialization.cs), never properties.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static partial class JsonUtility
	{
		sealed class FieldsOnly : DefaultContractResolver
		{
			protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
			{
				List<JsonProperty> list = new List<JsonProperty>();
				foreach (FieldInfo f in SerializedFields.Of(type))
				{
					if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
					JsonProperty p = CreateProperty(f, memberSerialization);
					p.Readable = true;
					p.Writable = true;
					p.Ignored = false;
					list.Add(p);
				}
				return list;
			}
		}

		static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
		{
			ContractResolver = new FieldsOnly(),
			MissingMemberHandling = MissingMemberHandling.Ignore,
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
		};

		public static T FromJson<T>(string json)
		{
			object value = FromJson(json, typeof(T));
			return value == null ? default(T) : (T)value;
		}

		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			if (typeof(Object).IsAssignableFrom(type))
				throw new ArgumentException("FromJson cannot create a " + type.Name + ": engine objects are not made from JSON");
			try
			{
				// Newtonsoft reads a top-level JSON array or plain value here, where Unity's
				// JsonUtility throws because it needs a JSON object.
				return JsonConvert.DeserializeObject(json, type, s_Settings);
			}
			catch (JsonException e)
			{
				throw new ArgumentException("FromJson: bad JSON: " + e.Message, e);
			}
		}
	}
}
