using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the inactive instances of each prefab that has a pool, so that Spawn reuses them.
/// </summary>
public static class ObjectPool
{
	static Dictionary<Component, List<Component>> pooledObjects = new Dictionary<Component, List<Component>>();
	static Dictionary<Component, Component> spawnedObjects = new Dictionary<Component, Component>();

	public static void CreatePool<T>(T prefab) where T : Component
	{
		if (!pooledObjects.ContainsKey(prefab))
		{
			pooledObjects[prefab] = new List<Component>();
		}
	}

	/// <summary>
	/// Takes a waiting instance, or instantiates one when the pool is empty or the prefab has
	/// none. Only instances of a pooled prefab go back to a pool on Recycle.
	/// </summary>
	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		List<Component> list;
		T obj;
		if (pooledObjects.TryGetValue(prefab, out list) && list.Count > 0)
		{
			obj = (T)list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
		}
		else
		{
			obj = (T)Object.Instantiate(prefab);
		}
		if (list != null)
		{
			spawnedObjects[obj] = prefab;
		}
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.gameObject.SetActive(true);
		return obj;
	}

	/// <summary>
	/// An object that came from no pool is destroyed.
	/// </summary>
	public static void Recycle<T>(T obj) where T : Component
	{
		Component prefab;
		if (spawnedObjects.TryGetValue(obj, out prefab))
		{
			spawnedObjects.Remove(obj);
			obj.gameObject.SetActive(false);
			pooledObjects[prefab].Add(obj);
		}
		else
		{
			Object.Destroy(obj.gameObject);
		}
	}

	public static int Count<T>(T prefab) where T : Component
	{
		List<Component> list;
		return pooledObjects.TryGetValue(prefab, out list) ? list.Count : 0;
	}
}
