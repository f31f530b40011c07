using UnityEngine;
public class GameManager : MonoBehaviour {



	int counter =0 ;
	bool is_game_end = false;

	public static int level_no;

	int max_humvee;
	int max_heli;

	public static bool waves_completed;



	bool game_end_called = false;

	[HideInInspector]
	public bool is_game_status;
	

	void Awake()
	{
	}

	void Start () {
		waves_completed = false;
		is_game_end = false;
	}


	/// <summary>
	/// Only the first call has any effect. game_is_ended is sent 0.4 s later with the win flag of
	/// that first call: a later win, loss or death does not change it.
	/// </summary>
	public void call_game_end()
	{
		
		if(!game_end_called)
		{
			
			game_end_called=true;
			Invoke("send_msg_for_game_end",0.4f);


			// The voice cue uses is_game_status as set just before this call: true means
			// accomplished, false means fail.
			if(is_game_status)
			{
				if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
				{
					GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_mission_accomplished");
				}
			}else{
				
				if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
				{
					GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_generic_mission_fail");
				}
				
			}
		
		}
	}
	
	public void send_msg_for_game_end()
	{
		gameObject.SendMessage("game_is_ended",is_game_status);
	}


	public void player_dead()
	{
		if(!game_end_called)
			is_game_status = false;
		call_game_end();
	}

	public void game_lost_called()
	{
		if(!game_end_called)
			is_game_status = false;
		call_game_end();
	}
	
	public void game_win_called()
	{
		
		
		if(!game_end_called)
			is_game_status = true;
		call_game_end();
	}
	
	
	public bool is_game_ended()
	{
		return game_end_called;
	}
}
