/*
 * Counts a level's play time down while leaving paused spans out. Each frame it shows the
 * remaining time, saves the elapsed seconds to "Seconds", and calls GameManager.Time_up_dialog
 * once the time has run out.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameTimer : MonoBehaviour 
{

	private float offset_time, start_time, pause_time, pause_offset;
	private bool paused_time;
	
	public float current_time;
	
	
	private bool start_timer;
	
	
	private GameObject timer_text;
	
	private int remaining_time;
	void Start () 
	{
		
		timer_text = GameObject.Find("TimerText");


	}
	
	void Update () 
	{	
		
	
		
		// The text is written before remaining_time is recomputed, so the display is always one
		// frame behind.
		timer_text.GetComponent<Text>().text = (remaining_time/60).ToString()+": "+(remaining_time % 60).ToString();
			

			remaining_time = GameManager.timeperlevel[Application.loadedLevel-3] - (int)current_time;
			PlayerPrefs.SetInt("Seconds",(int)current_time);

			if (TimerCompleted() && (!Constants.isgameover)&& (!Constants.Isgamepaused)) 
			{
				GameObject.Find("Main Camera").GetComponent<GameManager>().Time_up_dialog();

			}
	
	}
	
	
	public void InitTimer(int timeDuration)
	{
		start_time = timeDuration;
		
	}
	
	public void Start_timer()
	{
		start_timer = true;
		offset_time = start_time + Time.timeSinceLevelLoad;
		
		
	}
	
	public void Pause_time()
	{
		paused_time=true;
		pause_offset= Time.timeSinceLevelLoad;
		
		
		
	}
	
	
	public void Resume_time()
	{
		paused_time=false;
		pause_time += Time.timeSinceLevelLoad - pause_offset;
		
		
	}
	
	public bool TimerCompleted() 
	{
		if (!paused_time && start_timer) 
		{
			
			if (offset_time > Time.timeSinceLevelLoad - pause_time)
			{
				// Elapsed time minus the time spent paused; for example, a 60 s timer started at 2
				// s with 5 s paused gives 23 at 30 s. While paused, it stays frozen.
				current_time = start_time- ( (offset_time + pause_time) - Time.timeSinceLevelLoad );
				return false;
			}
			
			return true;
		}
		
		return false;
	}

	
}
