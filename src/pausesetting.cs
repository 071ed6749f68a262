/*
 * Handles the in-level pause panel and scene changes. pause and resume swap the panels, ads and
 * volume, and switch timeScale between nearly zero and 1, while the other buttons load scenes by
 * name.
 */
using UnityEngine;

public class pausesetting : MonoBehaviour {

	public GameObject pauseButton, pausepanel, menu;
    public static bool IsSplashShow = false;
    public LevelManager manage;

    // Use this for initialization
    void Start () 
	{
		Time.timeScale = 1;

        AdsScript.ShowTopLeftNativeAd();
    }
	

	public void pause()
	{
		AudioListener.volume = 0;
		pausepanel.SetActive (true);
        AdsScript.RemoveTopLeftNativeAd();
        AdsScript.ShowAdOnLevelCompleteOrPause();
        AdsScript.ShowBottomRightNativeAd();
        pauseButton.SetActive (false);
		Time.timeScale = 0.00001f;

    }

	public void resume()
	{
        AudioListener.volume = 1;
        pausepanel.SetActive (false);
        AdsScript.ShowTopLeftNativeAd();
        AdsScript.RemoveBottomRightNativeAd();
        pauseButton.SetActive (true);
        Time.timeScale = 1;

        
    }

	public void mainmenu()
	{
		Application.LoadLevel ("Loading");
        AdsScript.RemoveBottomRightNativeAd();
    }

	public void restart()
	{
		Application.LoadLevel ("control");
        AdsScript.RemoveBottomRightNativeAd();
        IsSplashShow = true;
    }

	public void next()
	{
		Application.LoadLevel ("Main");
		// Increments level_number so the Main scene reads the following level; LoadLevel takes
		// effect after this frame, so these lines still run.
		PlayerPrefs.SetInt("level_number", PlayerPrefs.GetInt("level_number") + 1);
        manage.levels();
        IsSplashShow = true;
    }
}
