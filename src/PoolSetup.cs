/*
 * Creates a Pool for each prefab in the list during Awake, every pool sized by sizePerPool.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolSetup : WizardBehaviour {

	public int sizePerPool;
	public List<GameObject> poolablePrefabs = new List<GameObject>();
	
	void Awake() {

		for(int i = 0; i < poolablePrefabs.Count; i++) {
			new Pool(poolablePrefabs[i], sizePerPool, true);
		}
	}	
}
