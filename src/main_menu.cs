/*
 * Drives the vehicle during a level. Each barrier hit raises a damage counter that is shown as
 * text. Touching water fails the level, and entering a stop trigger freezes the body, shows the
 * passengers, saves progress and, after a delay, shows the completion panel. The fail and
 * completion panels are shown with Time.timeScale set to nearly zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class main_menu : MonoBehaviour {

	public Text message;
	public GameObject passenger1, passenger2, passenger3, lvlfailpanel, lvlcmpltpanel;
	public int i, num;

	// Use this for initialization
	void Start () 
	{
        //passengers disable
        Debug.Log("passengers off");
        passenger1.SetActive(false);
        passenger2.SetActive(false);
        passenger3.SetActive(false);

		//empty text
		message.text = string.Empty;
        AdsScript.ShowTopLeftNativeAd();

    }
	
	// Update is called once per frame
	void Update () {
	        
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag ("barrier")) 
		{
			// i is never reset here, so each barrier hit adds one and the fourth hit fails the
			// level.
			i = i + 1;
			Debug.Log (i);
			count ();
		}

		if (other.gameObject.CompareTag ("water")) 
		{
			AudioListener.volume = 0;
			lvlfailpanel.SetActive (true);
            AdsScript.RemoveTopLeftNativeAd();
            AdsScript.ShowAdOnLevelFail();
            AdsScript.ShowBottomRightNativeAd();
            // The scale is near zero rather than zero; pausesetting.resume and pausesetting.Start
            // set it back to 1.
            Time.timeScale = 0.00001f;
		}
	}

	void OnTriggerEnter(Collider others)
	{
		if (others.gameObject.CompareTag ("stop")) 
		{
			others.gameObject.SetActive (false);
			this.transform.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition;

			//enable passenger
			passenger1.SetActive (true);
			passenger2.SetActive (true);
			passenger3.SetActive (true);
			AudioListener.volume = 0;
            // This is the same max-update as LevelUnlock, so finishing a level records it as
            // reached.
            if (PlayerPrefs.GetInt("lvl_no") < PlayerPrefs.GetInt("level_number"))
            {
                PlayerPrefs.SetInt("lvl_no", PlayerPrefs.GetInt("level_number"));
            }
			StartCoroutine (cmplt ());
		}
	}

	IEnumerator cmplt()
	{
		// WaitForSeconds counts scaled time, and this nine-second wait finishes before timeScale
		// is lowered below.
		yield return new WaitForSeconds (9);
		lvlcmpltpanel.SetActive (true);
        AdsScript.RemoveTopLeftNativeAd();
        AdsScript.ShowAdOnLevelCompleteOrPause();
        AdsScript.ShowBottomRightNativeAd();
        Time.timeScale = 0.00001f;

	}

	void count()
	{
		if (i == 0) 
		{
			message.text = "Damage: 0%";
		}
		
		if (i == 1) 
		{
			message.text = "Damage: 25%";
		}
		
		if (i == 2) 
		{
			message.text = "Damage: 50%";
		}
		
		if (i == 3) 
		{
			message.text = "Damage: 75%";
		}
		
		// From the fourth hit on, every further hit shows the fail panel and calls the ads again.
		if (i >= 4) 
		{
            Time.timeScale = 0.00001f;
            lvlfailpanel.SetActive (true);
            AdsScript.RemoveTopLeftNativeAd();
            AdsScript.ShowAdOnLevelFail();
            AdsScript.ShowBottomRightNativeAd();
        }

	}


}
