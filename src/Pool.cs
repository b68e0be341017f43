using UnityEngine;

public class Pool
{
	/// <summary>
	/// Makes size inactive copies of the prefab.
	/// </summary>
	public Pool(GameObject prefab, int size, bool canGrow)
	{
		for(int i = 0; i < size; i++)
		{
			GameObject clone = (GameObject)Object.Instantiate(prefab, prefab.transform.position, Quaternion.identity);
			clone.SetActive(false);
		}
	}
}
