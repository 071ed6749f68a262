/*
 * Drives the menu screens: sound toggles, switching between the play, level, bus selection and
 * loading panels, and paging between two level groups. level_select stores the chosen level in
 * PlayerPrefs and shows the bus. text1 and text2 step an index through the texture array on a
 * shared material. selection starts a coroutine that waits and then loads the control scene.
 */
using UnityEngine;
using System.Collections;

public class playscreen : MonoBehaviour 
{

	public GameObject playpanel, levelpanel, loadingpanel, quitepanel;
	public GameObject bus_selection;
	public GameObject btn1, btn2, txt_btn1, txt_btn2;
	public GameObject lvl_hndl1, lvl_hndl2, next, pre;
	public GameObject bus;
	public Texture[] texture;
	public int i;
	public Material txt1;
	
	void Start () 
	{
	Time.timeScale = 1;
	bus.SetActive (false);
	}
	

	void Update () 
	{
	
	}
	
	public void soundon()
	{
		AudioListener.volume = 1;
		btn1.SetActive (true);
		btn2.SetActive (false);
	}
	
	public void soundoff()
	{
		AudioListener.volume = 0;
		btn2.SetActive (true);
		btn1.SetActive (false);
	}
	
	public void play()
	{
		levelpanel.SetActive (true);
		playpanel.SetActive (false);
		// Play is nearly frozen while a level is chosen; selection restores timeScale to 1.
		Time.timeScale = 0.00001f;
	}
	
	public void rateus()
	{
        Application.OpenURL("market://details?id=com.example.coachdrive.free");
	}
	
	public void backclick()
	{
		playpanel.SetActive (true);
		levelpanel.SetActive (false);
        AdsScript.ShowStartApp();
	}
	
	public void bus_back() 
	{
		bus.SetActive (false);
		bus_selection.SetActive (false);
		levelpanel.SetActive (true);
        AdsScript.ShowStartApp();
    }
	
	public void level_select(int level_num)
	{
		PlayerPrefs.SetInt ("level_number", level_num);
		levelpanel.SetActive (false);
		bus_selection.SetActive (true);
		bus.SetActive (true);

        AdsScript.RemoveBothBottomNativeAds();
    }
	
	public void nxt_click()
	{
		lvl_hndl2.SetActive (true);
		lvl_hndl1.SetActive (false);
		next.SetActive (false);
		pre.SetActive (true);
	}
	
	public void previous_click()
	{
		lvl_hndl1.SetActive (true);
		lvl_hndl2.SetActive (false);
		pre.SetActive (false);
		next.SetActive (true);
	}

	public void text1()
	{
		// i stays within 0..4, so texture needs at least five entries; at 4 the forward button
		// hides.
		if (i < 4) 
		{
			
			i = i+1;
			Debug.Log ("i value next" + i);
			txt1.SetTexture("_MainTex",texture[i]);
			txt_btn1.SetActive (true);
			if (i == 4) 
			{
				txt_btn1.SetActive (false);
				txt_btn2.SetActive (true);
			}
		}
	}

	public void text2()
	{
		// This mirrors text1: at 0 the back button hides and the forward one shows.
		if (i > 0) 
		{
		
			i = i-1;
			txt1.SetTexture("_MainTex",texture[i]);
			txt_btn2.SetActive (true);
			if (i == 0) 
			{
				txt_btn2.SetActive (false);
				txt_btn1.SetActive (true);
			}
		}

	}

	public void selection()
	{
		bus.SetActive (false);
		loadingpanel.SetActive (true);

        AdsScript.ShowCenterNativeAd();
        // The coroutine runs up to its yield now, and the two-second wait is counted after
        // timeScale becomes 1 on the next line.
        StartCoroutine ("load_next");
		Time.timeScale = 1;
		Debug.Log ("asdfashdflkasd");
	}

	IEnumerator load_next()
	{

		yield return new WaitForSeconds (2);
		
		AdsScript.ShowAdmobInter ();
		AdsScript.RemoveCenterNativeAd ();
		Debug.Log ("this is coroutine");
		Application.LoadLevel ("control");
	}
}
