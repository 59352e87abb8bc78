// Stands in for the engine's JsonUtility (public instance fields of primitives, strings, arrays and lists).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine {
	public static class JsonUtility {
		public static string ToJson(object obj) {
			if (obj == null) return "";
			var ms = new MemoryStream();
			using (var w = new Utf8JsonWriter(ms)) Write(w, obj.GetType(), obj);
			return Encoding.UTF8.GetString(ms.ToArray());
		}

		public static T FromJson<T>(string json) {
			if (string.IsNullOrWhiteSpace(json)) return default;
			try {
				using var doc = JsonDocument.Parse(json);
				if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
				return (T)Read(doc.RootElement, typeof(T));
			} catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is FormatException) {
				throw new ArgumentException("JSON parse error: " + e.Message, e);
			}
		}

		static Type ElementType(Type t) =>
			t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

		static void Write(Utf8JsonWriter w, Type t, object v) {
			Type et = ElementType(t);
			if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
			else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
			else if (t == typeof(float)) w.WriteNumberValue((float)v);
			else if (t == typeof(double)) w.WriteNumberValue((double)v);
			else if (t == typeof(long)) w.WriteNumberValue((long)v);
			else if (t == typeof(int) || t.IsEnum) w.WriteNumberValue(Convert.ToInt32(v));
			else if (et != null) {
				w.WriteStartArray();
				if (v != null) foreach (object e in (IEnumerable)v) Write(w, et, e);
				w.WriteEndArray();
			} else {
				w.WriteStartObject();
				// Only public instance fields are written and read, and any class is written as an
				// object. Unity also serializes private fields marked SerializeField, and writes
				// nested custom classes only when they are marked Serializable.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					w.WritePropertyName(f.Name);
					Write(w, f.FieldType, f.GetValue(v));
				}
				w.WriteEndObject();
			}
		}

		static object Read(JsonElement e, Type t) {
			Type et = ElementType(t);
			if (t == typeof(string)) return e.GetString();
			if (t == typeof(bool)) return e.GetBoolean();
			if (t == typeof(float)) return e.GetSingle();
			if (t == typeof(double)) return e.GetDouble();
			if (t == typeof(long)) return e.GetInt64();
			if (t == typeof(int)) return e.GetInt32();
			if (t.IsEnum) return Enum.ToObject(t, e.GetInt32());
			if (et != null) {
				var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
				foreach (JsonElement x in e.EnumerateArray()) list.Add(Read(x, et));
				if (!t.IsArray) return list;
				Array arr = Array.CreateInstance(et, list.Count);
				list.CopyTo(arr, 0);
				return arr;
			}
			object o = Activator.CreateInstance(t);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (e.TryGetProperty(f.Name, out JsonElement v)) f.SetValue(o, Read(v, f.FieldType));
			return o;
		}
	}
}
