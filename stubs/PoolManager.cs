// Stand-in for the pool manager: pools by name that forget what they spawned.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		public static Dictionary<string,SpawnPool> Pools = new Dictionary<string,SpawnPool>();
	}

	public class SpawnPool {
		public List<GameObject> spawned = new List<GameObject>();

		public void DespawnAll(){
			foreach(GameObject spawn in spawned) spawn.SetActive(false);
			spawned.Clear();
		}
	}
}
