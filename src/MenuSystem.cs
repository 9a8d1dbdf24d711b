/*
 * Runs the main menu. It loads the volume and music settings into static fields that other scripts
 * read, and shows matching on/off sprites. It wires buttons for play, settings, share, help,
 * rating, social tasks and a native Android share. Both settings use 1 for on and 2 for off. The
 * settings and share panels are driven through Animator bools on one panel, and opening either one
 * marks the other as in. Play is gated by popup_OutOfMoves.check_Availability and loads the next
 * scene through a one-second coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuSystem : MonoBehaviour {
    
    public GameObject obj_panel;
    public GameObject obj_Volume;
    public GameObject obj_Music;
    public GameObject obj_HelpView;
    public GameObject popup_OutOfTurns;
    public GameObject fbLoginBtn;
    public Sprite fbLogOut;
    public Sprite fbLogIn;

    /// <summary>
    /// These are found by tag in set_On_Off_Controls, so objects tagged audio_Music and
    /// audio_Button must exist when Start runs.
    /// </summary>
    private GameObject audio_Music;
    private GameObject audio_Button;

    public Sprite sprite_VolumeOff;
    public Sprite sprite_VolumeOn;
    public Sprite sprite_MusicOff;
    public Sprite sprite_MusicOn;

    /// <summary>
    /// Start sets isSetting and isShare to true, so the first settings or share click flips to
    /// false and sets the matching Out bool.
    /// </summary>
    bool isSetting;
    bool isShare;
    bool isHelp;

    /// <summary>
    /// These fields are static so other scripts, such as MenuControl, can read the current setting
    /// without a reference to this component.
    /// </summary>
    public static int int_Volume;
    public static int int_Music;

    // Use this for initialization
    void Start () {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        isSetting = true;
        isShare = true;

        set_On_Off_Controls();
    }

    private void set_On_Off_Controls()
    {
        audio_Music = GameObject.FindGameObjectWithTag("audio_Music");
        audio_Button = GameObject.FindGameObjectWithTag("audio_Button");

        int_Volume = PlayerPrefs.GetInt("int_Volume");
        int_Music = PlayerPrefs.GetInt("int_Music");

        // PlayerPrefs.GetInt returns 0 for a missing key, so on first launch each setting defaults
        // to on and is saved.
        if (int_Volume == 0)
        {
            int_Volume = 1;
            PlayerPrefs.SetInt("int_Volume", int_Volume);
        }

        if (int_Music == 0)
        {
            int_Music = 1;
            PlayerPrefs.SetInt("int_Music", int_Music);
        }

        if(int_Volume == 1)
        {
            obj_Volume.GetComponent<Image>().sprite = sprite_VolumeOn;
        }
        else if(int_Volume == 2)
        {
            obj_Volume.GetComponent<Image>().sprite = sprite_VolumeOff;
        }

        if(int_Music == 1)
        {
            obj_Music.GetComponent<Image>().sprite = sprite_MusicOn;
        }
        else if (int_Music == 2)
        {
            obj_Music.GetComponent<Image>().sprite = sprite_MusicOff;
        }

    }

    public void btn_Play_Clicked()
    {       
        if (int_Volume == 1)
        {
            audio_Button.GetComponent<AudioSource>().Play();
        }

		// When no moves are available, the out of turns popup is shown instead of starting the
		// level.
		if (popup_OutOfMoves.check_Availability ()) 
		{
			obj_panel.GetComponent<Animator>().SetBool ("isPlay", true);
			StartCoroutine ("btn_Play");
			// The time is saved through popup_OutOfMoves right after the play animation and
			// delayed load are started.
			popup_OutOfMoves.save_DateTime();
		}
		else
		{
			popup_OutOfTurns.SetActive (true);
		}

    }

    IEnumerator btn_Play()
    {
        // The one-second wait lets the isPlay animation run before the Milestone scene loads.
        yield return new WaitForSeconds (1f);
        Application.LoadLevel ("Milestone");
    }

    public void btn_Volume_Clicked()
    {
        if(int_Volume == 1)
        {
            int_Volume = 2;
            obj_Volume.GetComponent<Image>().sprite = sprite_VolumeOff;
        }
        else if(int_Volume == 2)
        {
            int_Volume = 1;
            obj_Volume.GetComponent<Image>().sprite = sprite_VolumeOn;
            // The click plays only when volume is turned back on, since only the new state allows
            // sound.
            audio_Button.GetComponent<AudioSource>().Play();
        }

        PlayerPrefs.SetInt("int_Volume", int_Volume);
    }

    public void btn_Music_Clicked()
    {
        if (int_Music == 1)
        {
            int_Music = 2;
            obj_Music.GetComponent<Image>().sprite = sprite_MusicOff;
            audio_Music.GetComponent<AudioSource>().Stop();
        }
        else if (int_Music == 2)
        {
            int_Music = 1;
            obj_Music.GetComponent<Image>().sprite = sprite_MusicOn;
            audio_Music.GetComponent<AudioSource>().Play();
        }

        // This check runs after the toggle, so the click follows the volume setting, not the music
        // one.
        if (int_Volume == 1)
        {
            audio_Button.GetComponent<AudioSource>().Play();
        }

        PlayerPrefs.SetInt("int_Music", int_Music);
    }

    public void btn_Setting_Clicked()
    {
        isSetting = !isSetting;
        if (!isSetting)
        {
            obj_panel.GetComponent<Animator>().SetBool("settingOut", true);
        }
        else
        {
            obj_panel.GetComponent<Animator>().SetBool("settingIn", true);
        }
        // Marking share as in means the next share click flips it to false and sets shareOut.
        isShare = true;
        if (int_Volume == 1)
        {
            audio_Button.GetComponent<AudioSource>().Play();
        }
    }

    public void btn_Share_Clicked()
    {
        isShare = !isShare;
        if (!isShare)
        {
            obj_panel.GetComponent<Animator>().SetBool("shareOut", true);
        }
        else
        {
            obj_panel.GetComponent<Animator>().SetBool("shareIn", true);
        }
        // Marking settings as in means the next settings click flips it to false and sets
        // settingOut.
        isSetting = true;
        if (int_Volume == 1)
        {
            audio_Button.GetComponent<AudioSource>().Play();
        }
    }
     
    public void btn_Help_CLose_Clicked(bool open)
    {
        if (open)
        {
            // Opening help also toggles the settings panel through btn_Setting_Clicked, which
            // plays the click as well.
            btn_Setting_Clicked();
            obj_HelpView.SetActive(true);
        }
        else
        {
            obj_HelpView.SetActive(false);
        }
        

    }

    public void btn_rate_game()
    {
        if (int_Volume == 1)
        {
            audio_Button.GetComponent<AudioSource>().Play();
        }
        MilestoneTaskHandler.Instance.setRateGame ();
    }

    public void btn_tweet()
    {
        if (int_Volume == 1)
        {
            audio_Button.GetComponent<AudioSource>().Play();
        }
        MilestoneTaskHandler.Instance.setTweeter ();
    }

    public void btn_like_fb()
    {
        if (int_Volume == 1)
        {
            audio_Button.GetComponent<AudioSource>().Play();
        }
        MilestoneTaskHandler.Instance.setfacebookLike ();
    }

    public void btn_more()
    {
        if (int_Volume == 1)
        {
            audio_Button.GetComponent<AudioSource>().Play();
        }
    }

	public void btnShareWhatsApp()
	{
		// The coroutine is started by its name as a string, so renaming share breaks this call.
		StartCoroutine ("share");	
	}

    IEnumerator share()
    {
        // Waits for the end of the current frame before building the intent.
        yield return new WaitForEndOfFrame();
        // Builds an Android ACTION_SEND intent with a plain-text subject and a store link as its
        // text, then starts it from Unity's current activity so the system can hand the text to
        // another app.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Download Now");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.melranor.99carsHD");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void OnBackBtnClick()
    {
        SceneManager.LoadScene("Main");
        // Looks up the object named DoNotDistroy and destroys it alongside the change to the Main
        // scene.
        Destroy(GameObject.Find("DoNotDistroy"));

    }
}
