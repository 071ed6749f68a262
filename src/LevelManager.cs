using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] level;

	void Start () 
	{
		levels ();
	}

	// Shows the level object of level_number (level 1 first) and hides every other one.
	public void levels()
	{
		for (int i = 0; i < level.Length; i++)
		{
			level[i].SetActive (i == PlayerPrefs.GetInt("level_number") - 1);
		}
	}
}
