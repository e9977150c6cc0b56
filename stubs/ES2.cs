// Stand-in for Easy Save 2 (a small working replacement): one JSON file per key under Application.persistentDataPath.
using System.IO;
using System.Text.Json;
using UnityEngine;

public class ES2
{
	static readonly JsonSerializerOptions OPTIONS = new JsonSerializerOptions { IncludeFields = true };

	static string path(string key) { return Path.Combine(Application.persistentDataPath, key); }

	public static void Save<T>(T data, string key) { File.WriteAllText(path(key), JsonSerializer.Serialize(data, OPTIONS)); }

	public static T Load<T>(string key) { return JsonSerializer.Deserialize<T>(File.ReadAllText(path(key)), OPTIONS); }

	public static bool Exists(string key) { return File.Exists(path(key)); }

	public static void Delete(string key) { File.Delete(path(key)); }
}
