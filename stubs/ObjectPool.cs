// Replacement for the object-pool extensions: each pooled prefab keeps its inactive instances for the next spawn.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool {
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
	static Dictionary<GameObject, GameObject> prefabs = new Dictionary<GameObject, GameObject>();

	public static void CreatePool(this GameObject prefab) {
		if (!pools.ContainsKey(prefab)) {
			pools[prefab] = new List<GameObject>();
		}
	}

	public static GameObject Spawn(this GameObject prefab) {
		return prefab.Spawn(Vector3.zero, Quaternion.identity);
	}

	public static GameObject Spawn(this GameObject prefab, Vector3 position) {
		return prefab.Spawn(position, Quaternion.identity);
	}

	/// <summary>
	/// Takes an inactive instance and places it before activating it, so OnEnable runs on every
	/// spawn; with none left, or no pool, a new one is made.
	/// </summary>
	public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation) {
		List<GameObject> pool;
		if (pools.TryGetValue(prefab, out pool)) {
			pool.RemoveAll(g => !g);
			if (pool.Count > 0) {
				GameObject obj = pool[pool.Count - 1];
				pool.RemoveAt(pool.Count - 1);
				obj.transform.parent = null;
				obj.transform.position = position;
				obj.transform.rotation = rotation;
				obj.SetActive(true);
				return obj;
			}
		}
		GameObject made = (GameObject)Object.Instantiate(prefab, position, rotation);
		if (pool != null) {
			prefabs[made] = prefab;
		}
		return made;
	}

	/// <summary>
	/// A pooled instance goes back to its pool; anything else is destroyed.
	/// </summary>
	public static void Recycle(this GameObject obj) {
		GameObject prefab;
		if (!prefabs.TryGetValue(obj, out prefab)) {
			Object.Destroy(obj);
		} else if (obj.activeSelf) {
			obj.SetActive(false);
			pools[prefab].Add(obj);
		}
	}
}
