/*
 * Runs the title menu. Finished screen touches step through a two-stage intro, and UI buttons open
 * settings, exit confirmation and sound credits, toggle the music and sound flags, and start the
 * fade into the car selection scene. The music and sound flags are stored in PlayerPrefs, where 0
 * means on and 1 means off. The private buttonTouch flag stops screen taps from advancing the
 * intro while the settings or exit panels are open.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour 
{
	/// <summary>
	/// onSetting (when opening) and onExit clear this flag; onSetting (when closing) and onNo set
	/// it again.
	/// </summary>
	private bool buttonTouch=true;

	public GameObject Player;
	public GameObject gameName;
	public GameObject play;
	public GameObject SettingMenu;
	public GameObject ExitCan;

	public GameObject GameSound;
	public GameObject MenuSound;
	public GameObject Music;
	public GameObject Sound;

	public GameObject SettingCanvas;
	public GameObject Transition;
	public GameObject soundCredit;
	public GameObject soundCreditPanel;

	/// <summary>
	/// Counts finished touches, and only the values 1 and 2 trigger intro steps; later touches just
	/// play the click.
	/// </summary>
	private int touchCount = 0;
	private bool SetOnOff;
	private int Best;
	private int IsSound;
	private int Ismusic;

	public Sprite[] musicText;
	public Sprite[] SoundText;
	public Sprite[] CarSprite;

	public GameObject[] trailParticle;
	void Start()
	{
		// Ismusic and IsSound are never assigned in this class, so both keys are written as 0
		// here, which turns music and sound on at every menu start.
		PlayerPrefs.SetInt("Ismusic", Ismusic);
		PlayerPrefs.SetInt("IsSound", IsSound);
		GameSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();

		#region for showing saved selected trail
		// PlayerPrefs.GetInt gives 0 for a missing key, so the first trail shows before any car is
		// chosen. The array must cover every stored index.
		trailParticle[PlayerPrefs.GetInt("CarSelect")].SetActive(true);
		#endregion
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		}
			
		if(Input.touchCount>0)
		{
			// Only a touch that has ended counts, so holding a finger on the screen does not
			// advance the intro.
			if(Input.GetTouch(0).phase==TouchPhase.Ended && buttonTouch)
			{
				touchCount++;
				int IsSound=PlayerPrefs.GetInt("IsSound");
				if(IsSound==0)
				{
					MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
				}
				if(touchCount==1)
				{
					iTween.MoveTo(Player,new Vector3(0, 50, 0),70f);
					iTween.MoveTo(gameName,new Vector3(0, 0, 0),5f);
				}
				if(touchCount==2)
				{
					iTween.MoveTo(gameName,new Vector3(0, 50, 0),5f);
					iTween.MoveTo(play,Vector3.one*100f,2.5f);

					SettingCanvas.GetComponent<Animator>().SetBool("IsAnimate",true);
					soundCredit.GetComponent<Animator>().SetBool("IsAnimate",true);
				}
			}
		}
	}
	public void onSetting()
	{
		int IsSound=PlayerPrefs.GetInt("IsSound");
		if(IsSound==0)
		{
			MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
		}
		// Each call switches between scaling the menu open on x and collapsing it to zero width.
		if(!SetOnOff)
		{
			iTween.ScaleTo(SettingMenu,new Vector3(1,1,1),0.5f);
			SetOnOff=true;	
			buttonTouch=false;
		}
		else if(SetOnOff=true)
		{
			iTween.ScaleTo(SettingMenu,new Vector3(0,1,1),0.5f);
			SetOnOff=false;
			buttonTouch=true;
		}
	}
	public void onPlay()
	{
		int IsSound=PlayerPrefs.GetInt("IsSound");
		if(IsSound==0)
		{
			MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
		}
		Transition.SetActive(true);
		// The scene change goes through fadeIn and LevelLoad so the Transition animator can fade
		// before the level is replaced.
		Invoke("fadeIn",0.0f);
	}
	public void onExit()
	{
		int IsSound=PlayerPrefs.GetInt("IsSound");
		if(IsSound==0)
		{
			MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
		}

		iTween.ScaleTo(ExitCan,new Vector3(0.2795885f, 0.2795885f, 0.2795885f),0.5f);
		buttonTouch=false;
	}
	public void onYes()
	{
		int IsSound=PlayerPrefs.GetInt("IsSound");
		if(IsSound==0)
		{
			MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
		}
		Application.Quit();
	}
	public void onNo()
	{
		int IsSound=PlayerPrefs.GetInt("IsSound");
		if(IsSound==0)
		{
			MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
		}

		iTween.ScaleTo(ExitCan,new Vector3(0, 0, 0),0.5f);
		buttonTouch=true;
	}
	public void onMusic()
	{ 
		int IsSound=PlayerPrefs.GetInt("IsSound");
		if(IsSound==0)
		{
			MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
		}
		// The value is read once into a local, so only one branch runs even though the first
		// branch rewrites the key.
		int Ismusic=PlayerPrefs.GetInt("Ismusic");
		if(Ismusic==0)
		{
			GameSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Stop();
			Music.GetComponent<Image>().sprite=musicText[1];
			PlayerPrefs.SetInt("Ismusic",1);
		}
		if(Ismusic==1)
		{
			GameSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
			Music.GetComponent<Image>().sprite=musicText[0];
			PlayerPrefs.SetInt("Ismusic",0);
		}
	}
	public void onSound()
	{
		// The click plays in either branch before the flag flips, so the press that turns sound
		// off is still heard.
		int IsSound=PlayerPrefs.GetInt("IsSound");
		if(IsSound==0)
		{
			MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
			Sound.GetComponent<Image>().sprite=SoundText[1];
			PlayerPrefs.SetInt("IsSound",1);
		}
		if(IsSound==1)
		{
			MenuSound.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
			Sound.GetComponent<Image>().sprite=SoundText[0];
			PlayerPrefs.SetInt("IsSound",0);
		}
	}
	public void onHelp()
	{
		Application.LoadLevel("Help");
	}
	void fadeIn()
	{
		Transition.GetComponent<Animator>().SetBool("IsFade",true);
		// The 0.35 s delay gives the fade animation time to show before the scene is replaced.
		Invoke("LevelLoad",0.35f);
	}
	void LevelLoad()
	{
		Application.LoadLevel("CarSelection");
	}
	public void onSoundCredit()
	{
		iTween.ScaleTo(soundCreditPanel,Vector3.one,1);
		play.SetActive(false);
		SettingCanvas.SetActive(false);
	}
	public void onCross()
	{
		iTween.ScaleTo(soundCreditPanel,Vector3.zero,1);
		play.SetActive(true);
		SettingCanvas.SetActive(true);
	}
}
