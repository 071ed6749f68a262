/*
 * On start, raises the stored lvl_no to level_number when it is lower, then unlocks the earlier
 * levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlock : MonoBehaviour {

	public GameObject [] unlock;
	public GameObject[] lvl;

	void Start () 
	{
		if (PlayerPrefs.GetInt("lvl_no") < PlayerPrefs.GetInt("level_number")) 
		{
			PlayerPrefs.SetInt("lvl_no", PlayerPrefs.GetInt("level_number"));
		}
			// With lvl_no 3, only indices 0 and 1 change.
			for(int i=0; i < PlayerPrefs.GetInt("lvl_no") - 1; i++)
			{
				unlock[i].GetComponent<Button>().interactable = true;
			lvl[i].SetActive (false);
			}
	}

	void Update () {
	
	}
}
