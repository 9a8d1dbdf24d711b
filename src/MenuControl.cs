/*
 * Handles the in-game menu: pause, resume, restart and return home. Each plays a click when
 * "IsSound" is 0 and plays or pauses the music source tagged audio_Music when MenuSystem.int_Music
 * is 1. It also tints the border material, either once with a random colour or continuously with
 * timed fades. It shows the video reward button depending on GlobalValue.VideoAppear. onPause sets
 * Time.timeScale to 0, and onresume and onHome set it back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuControl : MonoBehaviour {

    public GameObject Menusound;
    public GameObject Transition;
    public bool isPathColorRandom;
    public Material borderMat;
	float timeLeft; // Time left in the current colour change
	Color startcolour = Color.blue;
	Color endcolor = Color.green;
	Color targetColor;
	float random1;
	float random2;
	float random3;
    GameObject myObj;

    public GameObject VideoReward;
    public Service service;

    // Use this for initialization
    void Start ()
	{
        if(GlobalValue.VideoAppear==1)
        {
            VideoReward.SetActive(true);
        }
        else
        {
            VideoReward.SetActive(false);
        }

        // Keeps the device screen awake for as long as this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        myObj = GameObject.FindGameObjectWithTag("Google");
        if (isPathColorRandom) {
			float r = Random.value; //r will be something random, such as 0.5297158
			float g = Random.value; //ditto for green and blue values
			float b = Random.value; //ditto for blue
			Color randomColor = new Color(r,g,b); //combines r, g and b variables into a Color object
			borderMat.color = randomColor;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		//For color change fading effect in path color
		if (!isPathColorRandom) {
			#region for color change fading effect in path color
			// timeLeft starts at 0, so the first frame lands here and picks the first random
			// target. After that, a transition ends once less than one frame's time remains.
			if (timeLeft <= Time.deltaTime) {
				// transition complete
				// assign the target colour
				borderMat.color = targetColor;

				// start a new transition
				random1 = Random.value;
				random2 = Random.value;
				random3 = Random.value;

				targetColor = new Color (random1, random2, random3);
				timeLeft = 1.0f;
			} else {
				// transition in progress
				// calculate interpolated colour
				borderMat.color = Color.Lerp (borderMat.color, targetColor, Time.deltaTime / timeLeft);

				// update the timer
				timeLeft -= Time.deltaTime;
			}
			#endregion
		}

    }

    public void onRestart()
    {
        int IsSound = PlayerPrefs.GetInt("IsSound");
        if (IsSound == 0)
        {
            Menusound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
        }
		popup_OutOfMoves.increase_Count ();
        // Reloads the level that is currently loaded, by its index.
        Application.LoadLevel(Application.loadedLevel);
        if (MenuSystem.int_Music == 1)
        {
            GameObject.FindGameObjectWithTag("audio_Music").GetComponent<AudioSource>().Play();
        }
    }
    public void onHome()
    {
		PathDynamic.ispowerBolt = false;
        int IsSound=PlayerPrefs.GetInt("IsSound");
        if (IsSound == 0)
        {	
            Menusound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
        }
        popup_OutOfMoves.increase_Count ();
        Transition.SetActive(true);
        if (MenuSystem.int_Music == 1)
        {
            GameObject.FindGameObjectWithTag("audio_Music").GetComponent<AudioSource>().Play();
        }

        // Time.timeScale is global and survives a scene load, so it is reset here before going
        // home from a paused game.
        Time.timeScale = 1.0f;
        Invoke("fadeIn",0.0f);

    }
    public void onPause()
    {
        // Freezes scaled time, which halts physics and time-based updates until onresume or onHome
        // sets the scale back to 1.
        Time.timeScale = 0.0f;

        Plyer_Control.IsbuttonTouch = true;

        if (MenuSystem.int_Music == 1)
        {
            GameObject.FindGameObjectWithTag("audio_Music").GetComponent<AudioSource>().Pause();
        }

    }
    public void onresume()
    {
        int IsSound = PlayerPrefs.GetInt("IsSound");
        if (IsSound == 0)
        {
            Menusound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
        }
        if (MenuSystem.int_Music == 1)
        {
            GameObject.FindGameObjectWithTag("audio_Music").GetComponent<AudioSource>().Play();
        }

        Time.timeScale = 1.0f;
        Plyer_Control.IsbuttonTouch = false;
    }

    void fadeIn()
    {
        Transition.GetComponent<Animator>().SetBool("IsFade", true);
        Invoke("LevelLoad", 0.0f);
    }
    void LevelLoad()
    {
        Application.LoadLevel("Menu");
    }

    public void OnVideoRewardBtnClick()
    {
        service.CallVideo(4, 2);
    }

}
