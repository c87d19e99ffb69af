/*
 * Runs one level scene. On enable it turns on each weapon whose name matches the saved "GunName".
 * Start sets up the scene: it resets the shared Constants flags, starts a GameTimer sized for the
 * level, sets up the audio sources and wires the buttons. Each frame until the game ends or is
 * paused, Update counts the objects still tagged "Enemies" to get kills and shows the completion
 * dialog when none are left. After a win or a time-out, it stops battle music, shows an ad once
 * and counts the score display up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GameManager : MonoBehaviour 
{

	public Button Restart_gameOver, Mainmenu_gameover, Mainmenu_pause,
					Restart_gamepause;
	public Button Next_button;
	public Button Resume_button, Pause_button;
	public Text text_kill, text_cash, text_time;
	
	public Text text_kill_gameover;
	
	public Transform[] weapons;
	
	public GameObject game_pause_dialog,game_over_dialog;

	public EnemyManager enemymanger;

	public AudioClip button_clicksound,battle_sound,pointsound,gameOverSound;





	protected AudioSource battlesource,click_source, scoreSource;

	public Sprite gameCompleteimage;



	//time texts
	public static int[] timeperlevel;
	
	//enemies
	private int[] enemiesperlevel;
	private int scorecounter;
	private bool showad;
	private float counterRate;
	private GameTimer	gametimer;	
	public Text pointcounter;
	
	
	void OnEnable()
	{
		foreach(Transform weapon in weapons)
		{
			if(weapon.name == PlayerPrefs.GetString("GunName"))
			{
				
				weapon.gameObject.SetActive(true);

		
			}
		}
	}
	void Start () 
	{
		scorecounter=0;
		Constants.isgameover=false;
		Constants.Isgamepaused=false;
		// Both tables are read at Application.loadedLevel - 3, so scene 3 uses entry 0: 60 seconds
		// and 4 enemies.
		timeperlevel=new int[]{60,50,60,60,80 ,160,180,200,220,240};
		
		enemiesperlevel=new int[]{4,3,4,4,4};
		// Createtimer calls InitTimer first, because Start_timer builds its end time from the
		// duration that InitTimer stores.
		gametimer = Createtimer(timeperlevel[Application.loadedLevel -3]);
		gametimer.Start_timer();
		
		
	
		click_source = gameObject.AddComponent<AudioSource>();
		click_source.rolloffMode = AudioRolloffMode.Linear;
		
		scoreSource= gameObject.AddComponent<AudioSource>();
		scoreSource.clip = pointsound;
		scoreSource.rolloffMode = AudioRolloffMode.Linear;
		
		battlesource=GetComponent<AudioSource>();
		battlesource.loop=true;
		battlesource.clip = battle_sound;
		battlesource.Play();
		battlesource.volume=0.18f;
		
	
		
		
		Pause_button.onClick.AddListener( () =>{Pause_buttonclick();} );
		Resume_button.onClick.AddListener( () =>{Resume_buttonclick();} );
		
		Mainmenu_pause.onClick.AddListener( () =>{Mainmenu_buttonClick();} );
		Mainmenu_gameover.onClick.AddListener( () =>{Mainmenu_buttonClick();} );
		
		Restart_gameOver.onClick.AddListener( () =>{Restart_buttonclick();} );
		Restart_gamepause.onClick.AddListener( () =>{Restart_buttonclick();} );
		
		Next_button.onClick.AddListener( () =>{Next_buttonClick();} );
		


	}


	
	
	void Update () 
	{
		if(!Constants.isgameover&& !Constants.Isgamepaused)
		{
		GameObject[] enemies =GameObject.FindGameObjectsWithTag("Enemies");
	
		

		// Kills are the level's starting count minus the enemies still present; for example, 4
		// expected and 1 left shows 3. The same value goes to Constants.totalenemieskilled for the
		// dialog.
		text_kill.text =  (enemiesperlevel[Application.loadedLevel -3]-enemies.Length).ToString()	;
		Constants.totalenemieskilled=enemiesperlevel[Application.loadedLevel -3]-enemies.Length;

			// No enemies left means the level is won. Setting isgameover keeps this block from
			// running again on later frames.
			if(enemies.Length == 0)
			{
				game_over_dialog.SetActive(true);
				
				
				game_over_dialog.GetComponent<Image>().sprite =gameCompleteimage;
				
				Constants.isgameover =true;

		
				
				// "levels" defaults to 1, so winning scene 3 gives 1 <= 1 and stores 2. Replaying
				// an earlier scene never lowers the stored value.
				if(PlayerPrefs.GetInt("levels",1) <= (Application.loadedLevel -2))
				{
					PlayerPrefs.SetInt("levels",Application.loadedLevel -1);
				}
				
				if(Application.loadedLevel >= 7)
				{
					game_over_dialog.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
				}



				AudioSource.PlayClipAtPoint(gameOverSound, this.transform.position);
			


				// "Seconds" is the elapsed time that GameTimer saves every frame; 75 is shown as
				// "1: 15 Sec".
				game_over_dialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
							( PlayerPrefs.GetInt("Seconds")/60).ToString() +
								": " + ( PlayerPrefs.GetInt("Seconds")%60).ToString() + " Sec";
				
				game_over_dialog.transform.GetChild(0).GetChild(1).GetComponent<Text>().text =
					Constants.totalenemieskilled.ToString() ;
			}
			
			
		

		}
		
		if(Constants.isgameover)
		{
			
			if(battlesource.audio.isPlaying)
			{
				battlesource.audio.Stop();
			}

			// This block runs every frame once the game is over, so showad limits the ad call to
			// once per scene load.
			if(!showad)
			{
				
				AdsTest.ShowChatboost();
				showad=true;
			}
			
			// The shown score rises by one per frame until it reaches Constants.gunpoints, so 50
			// points take 50 frames.
			if(Constants.gunpoints>scorecounter)
			{
				if(!scoreSource.isPlaying)
				{
					scoreSource.PlayOneShot(pointsound);
				}
				scorecounter= scorecounter+1;
				pointcounter.text = scorecounter.ToString();
			}

			
			
		}
		
		
		
	}

	/// <summary>
	/// GameTimer calls this on time-out. Unlike the win path, it hides that child at every level
	/// and keeps the dialog's existing image.
	/// </summary>
	public void Time_up_dialog()
	{
		game_over_dialog.SetActive(true);
		Constants.isgameover =true;
		
		
		game_over_dialog.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
		
		
		game_over_dialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
			( PlayerPrefs.GetInt("Seconds")/60).ToString() +
				": " + ( PlayerPrefs.GetInt("Seconds")%60).ToString() + " Sec";
		
		game_over_dialog.transform.GetChild(0).GetChild(1).GetComponent<Text>().text =
			Constants.totalenemieskilled.ToString() ;
	}

	public void Resume_buttonclick()
	{
		enemymanger.Resume_Game();
		
		Constants.Isgamepaused= false;
		
		game_pause_dialog.SetActive(false);
		
		click_source.PlayOneShot(button_clicksound);
		
		battlesource.Play();
		gametimer.Resume_time();


		if(Application.platform == RuntimePlatform.Android)
		{
			AdmobAd.Instance().HideBannerAd();
		}
	

	}
	
	public void Restart_buttonclick()
	{

		if(Application.platform == RuntimePlatform.Android)
		{
			AdsTest.ShowLeadboltIntertestial();
		}
	

		click_source.PlayOneShot(button_clicksound);
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Next_buttonClick()
	{

		if(Application.platform == RuntimePlatform.Android)
		{
			AdmobAd.Instance().LoadInterstitialAd(false);
		
		}


		click_source.PlayOneShot(button_clicksound);
		Application.LoadLevel(Application.loadedLevel+1);
	}
	
	public void Mainmenu_buttonClick()
	{
		click_source.PlayOneShot(button_clicksound);
		Application.LoadLevel(0);
	}

	/// <summary>
	/// The pause flag stops Update's enemy check and GameTimer's time-out check. Pause_time records
	/// when the pause began, and Resume_buttonclick later adds the paused span.
	/// </summary>
	public void Pause_buttonclick()
	{
		enemymanger.Pause_Game();
		Constants.Isgamepaused= true;
		
		game_pause_dialog.SetActive(true);
		battlesource.Stop();
		gametimer.Pause_time();
		click_source.PlayOneShot(button_clicksound);
		
		if(Application.platform == RuntimePlatform.Android)
		{
			AdmobAd.Instance().ShowBannerAd();
		}



	

	}



	private GameTimer Createtimer(int t)
	{
		GameObject go = new GameObject("Game Time");
		GameTimer gameTime = go.AddComponent<GameTimer>();
		
		gameTime.InitTimer(t);
		
		return gameTime;
	}
}
