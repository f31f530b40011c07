/*
 * Runs the in-level HUD and the end-of-level flow for a shooting level. Start reads the level's
 * requirements from the object tagged env and the GameManager on this object. add_score and
 * bullet_shooted then update the counters and call check_game_condition, which reports a win or
 * loss to GameManager. game_is_ended runs once and calls calculate_scores, which pays out coins,
 * unlock rewards and star flags through PlayerPrefs. Coroutines then wait on
 * level_success.is_effect_completed before showing rewards and prompts. Button handlers switch
 * panels, Time.timeScale and Mode between play, pause and end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InGameGUI : MonoBehaviour {

  public GameObject  score_text_obj, time_add_text_obj, bullet_add_text_obj ;

  /// <summary>
  /// Set once by game_is_ended; after that, add_score and bullet_shooted ignore input and
  /// game_is_ended does nothing.
  /// </summary>
  bool is_game_ended = false;
  /// <summary>
  /// The result passed to game_is_ended; calculate_scores branches on it between the success and
  /// fail paths.
  /// </summary>
  bool game_status;

  public Text score_reqscore_text, add_bullets_text,remain_bullets_text, time_remain_text ;

int heli_destroyed = 0;

  public int add_bullets ;

  int req_add_bullets ;

  int bullet_remaining;

int total_score_req;
int current_score ;

/// <summary>
/// Star goal: how many shots must score exactly see_more_than_this, compared in calculate_scores.
/// </summary>
int req_more_than ;

/// <summary>
/// Counts add_score calls whose amount equals see_more_than_this exactly; it is also added into the
/// coin sum.
/// </summary>
int current_more_than ;

int see_more_than_this ;

/// <summary>
/// health_changes clamps this to the range 0 to 100.
/// </summary>
int player_health = 100;

  [HideInInspector]
    public int Mode = 0;
    public GameObject loading_obj;
    public GameObject store_panel, ingame_penel, pause_panel, level_success_panel, level_fail_panel, rate_us_panel;
    public GameObject reward_panel, share_us_panel, doubled_panel, added_coins_panel, share_added_coins, nec_panel;

    public Text double_coins_text, air_strike_count,medi_kit_count, health_value_count, enemies_killed_count, armour_value_count, game_end_total_coins;
    /// <summary>
    /// Static, so it keeps counting across scene reloads in the same run; the end-of-level prompt
    /// coroutine increments it and prompts only on odd values.
    /// </summary>
    public static int rate_us_iterator = 1;
    public static int coins_total, ads_counter;


    //  ORIENTATION
    float native_width = 1280f;
    float native_height = 800f;
    int level_no;
    bool should_show_rate_us = false;

    time_controller time_script;
    /// <summary>
    /// A copy of time_remain taken the first time the score goal is met or the targets run out;
    /// calculate_scores uses this copy rather than the later value.
    /// </summary>
    float time_to_completed = 0;
    public float time_remain;
    /// <summary>
    /// Makes the capture of time_to_completed happen only once.
    /// </summary>
    bool time_noted = false;

    public Text item_1_reward, item_2_reward,time_remain_end;
    /// <summary>
    /// Set when no object tagged shooting_target remains; from then on check_game_condition judges
    /// the level on score alone.
    /// </summary>
    bool is_target_com = false;

  void Awake()
  {
        Mode = 0;
        player_health = 100;
        // Keeps the screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start ()
    {
        time_script = FindObjectOfType(typeof(time_controller)) as time_controller;


        store_script = this.gameObject.GetComponent<store>();

        level_no = GameManager.level_no;

        total_level_rockets = enemy_spawner.max_rockets;

        store_controller = GameObject.FindGameObjectWithTag("store_item_controller").GetComponent<store_item_controller>();
        last_saved_missile_count = PlayerPrefs.GetInt("saved_missiles",0);
        // Stays false until permit_to_fire finishes its 0.3 s delay.
        can_fire = false;

        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        red_cross_hair = false;

        // Seeds the key with 0 only when it is absent, so an existing value is kept.
        if (!PlayerPrefs.HasKey("video_watched")){
            PlayerPrefs.SetInt("video_watched", 0);
        }

        //      CALCULATE THE INITIAL HEALTH VALUE

        int damage = 0;
        // With damage 0 this shows 100 health and clears the shield; health_value_count must
        // already be assigned.
        health_changes(damage);

        // Update reads env_meta_script every frame, so this lookup must succeed; without an object
        // tagged env, GetComponent is called on null and throws here.
        env_meta_script= GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
        manager_script = this.gameObject.GetComponent<GameManager>();
        
        total_score_req = env_meta_script.require_score;
        total_bullets= env_meta_script.total_bullets;
        
        
        req_more_than = env_meta_script.more_than_rings;
        see_more_than_this = env_meta_script.more_than_value;
        
        add_bullets = 0;
        // Star threshold: add_bullets must stay at or below this value.
        req_add_bullets = env_meta_script.save_bullets;

        bullet_remaining = total_bullets;

        current_more_than = 0;

        current_score = 0;

        update_gui();
    }

    void Update()
  {
        // Skeet levels skip the target scan; their end comes from bullets and score through
        // check_game_condition.
        if (env_meta_script.is_skeet_level)
        {
            return;
        }

        // Scans the whole scene by tag every frame; once no target is left, the level is judged on
        // score.
        GameObject[] array = GameObject.FindGameObjectsWithTag("shooting_target");
        if (array.Length <= 0)
        {
            is_target_com = true;
            check_game_condition();
        }
    }

    //  UPDATE ALL THE GUI OVER CENTER
    public void update_gui()
  {
        add_bullets_text.text = add_bullets.ToString();
        // Shows progress against the requirement, e.g. "45/60" for 45 points of a 60-point goal.
        score_reqscore_text.text = current_score.ToString() + "/" + total_score_req.ToString();

        remain_bullets_text.text = bullet_remaining.ToString();
  }

  //  UPDATE GUI TIME
  public void update_time_gui ()
  {

  }

  //   MANAGE THE SCORE ADDING

  public void add_score (int score_to_add)
    {
        if(is_game_ended)
            return;

        if(score_text_obj != null)
        {
            score_text_obj.SetActive(true);
            score_text_obj.SendMessage("set_text",score_to_add) ;
        }

        current_score = current_score + score_to_add;


        // Only an exact match counts, so a score above see_more_than_this is not counted.
        if(score_to_add == see_more_than_this){
            current_more_than ++;
        }
        // Higher scores get larger popups. 11 or more shows +2 bullets and +5 time, 10 shows +1
        // and +3, and 9 shows only +3 time. These branches only activate and message the popup
        // objects; no counter in this class changes here.
        if(score_to_add >= 11)
        {
            if(bullet_add_text_obj != null)
            {
                StartCoroutine(bullet_add_anim(2));
            }

            if(time_add_text_obj != null)
            {
                time_add_text_obj.SetActive(true);
                time_add_text_obj.SendMessage("set_added_text",5) ;
            }
        }
        else if(score_to_add >= 10)
        {
            if(bullet_add_text_obj != null)
            {
                 StartCoroutine(bullet_add_anim(1));
            }

            if(time_add_text_obj != null)
            {
                time_add_text_obj.SetActive(true);
                time_add_text_obj.SendMessage("set_added_text",3) ;
            }
        }
        else if(score_to_add >= 9)
        {
            if(time_add_text_obj != null)
            {
                time_add_text_obj.SetActive(true);
                time_add_text_obj.SendMessage("set_added_text",3) ;
            }   
        }

        // The win/lose check runs before the labels refresh, so a winning shot ends the level from
        // this call.
        check_game_condition();
        update_gui();
    }


    IEnumerator bullet_add_anim(int bullet_to_show)
    {
           // The 0.3 s delay in scaled time makes the bullet popup appear after the score popup,
           // which is shown at once.
           yield return new WaitForSeconds(0.3f);
            bullet_add_text_obj.SetActive(true);
            bullet_add_text_obj.SendMessage("set_added_text",bullet_to_show) ;
    }

    public void bullet_shooted ()
    {
        if(is_game_ended)
            return;

         bullet_remaining = bullet_remaining-1;

         if(bullet_remaining <= 0)
        {
            // The shoot button is hidden once the bullet count reaches zero.
            shoot_btn.SetActive(false);
        }
         

        // The check is delayed 0.3 s, giving a hit from this same shot time to reach add_score
        // before an empty magazine is judged.
        Invoke("check_targets_remain",0.3f)      ;

        update_gui() ;
    }

    public void check_targets_remain ()
    {
        check_game_condition();
    }

    public void check_again_remaining_targets ()
    {
        // The same check with a shorter 0.1 s delay, for callers of this public method.
        Invoke("check_targets_remain", 0.1f);
    }

    //  GAME CONDITION MANAGEMENT

    public void check_game_condition()
  {
        // Each shot scores at most 11, so this tests whether the points still needed are out of
        // reach. For example, 56 points left gives 5 with a remainder of 1, and 66 gives 6 with
        // none. With 5 bullets both are a loss, because 5 x 11 = 55. Once the score reaches the
        // requirement the quotient is zero or negative, so this does not fire.
        int target = total_score_req - current_score;

        int rem_mod_11 = target % 11;
        target = target / 11;

        // Skeet levels skip this early out-of-reach loss.
        if(!env_meta_script.is_skeet_level)
        {
            if (target > bullet_remaining || (target == bullet_remaining && rem_mod_11 > 0))
            {
                manager_script.game_lost_called();
            }
        }

        // With no bullets left or no targets left, the result depends on score alone: 60 of 60
        // wins, 59 of 60 loses.
        if(bullet_remaining <= 0 || is_target_com)
        {
            if(current_score >= total_score_req)
            {
                manager_script.game_win_called();
            }
            else
            {
                manager_script.game_lost_called();
            }
        }


       // Meeting the score wins even with bullets and targets left. The first time this branch
       // runs, the remaining time is stored for coins and stars.
       if (current_score >= total_score_req || is_target_com) {

            if(!time_noted)
            {
                time_to_completed = time_remain;
                time_noted = true;
            }


            if (current_score >= total_score_req)
            {
                manager_script.game_win_called();
            }
        }
        else if (current_score <= total_score_req  && is_target_com)
        {
            manager_script.game_lost_called();
        }
        else
        {
            // When all waves are done and at most one object tagged duck remains, the level is
            // lost.
            if(GameManager.waves_completed)
            {
                GameObject[] ducks = GameObject.FindGameObjectsWithTag("duck");
                if (ducks.Length <= 1)
                {
                    manager_script.game_lost_called();
                }
            }
        }
  }


  //  MANAGE PAUSED BUTTON PRESSED

  public void paused_btn_pressed()
    {
        PlayerPrefs.SetInt("Playing_first_time", 0);

        ingame_penel.SetActive(false);
        pause_panel.SetActive(true);
        // Stops scaled time, so gameplay and any scaled-time Invoke or WaitForSeconds freeze until
        // resume_pressed sets the scale back to 1.
        Time.timeScale = 0;
        Mode =1;

        show_ads();
    }

  //  MANAGE RESUME PRESSED

  public void resume_pressed ()
    {
        PlayerPrefs.SetInt("Playing_first_time", 0);

        Time.timeScale = 1;
        Mode =0;
        ingame_penel.SetActive(true);
        pause_panel.SetActive(false);
    }


    //  MANAGE RESTART BUTTON PRESSED

    public void restart_btn_pressed()
    {
        PlayerPrefs.SetInt("Playing_first_time", 0);

        // Time.timeScale is global and outlasts scene loads, so it is reset before loading;
        // without this, a restart from pause would begin frozen.
        Time.timeScale = 1;

        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading_loaded") ;


    }



    //  MANAGE THE HOME BUTTON PRESSED

    public void home_btn_pressed()
    {
        PlayerPrefs.SetInt("Playing_first_time", 0);

        Time.timeScale = 1;

        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading","main_menu") ;
    }


    //  MANAGE RATE US PRESSED

    public void rate_us_pressed ()
    {
        Application.OpenURL(links.rate_us_link);
        // Marks the rate prompt as answered, so the end-of-level coroutine stops offering it.
        PlayerPrefs.SetInt("rate_us_propmt", 1);
    }

    //  MANAGE NEXT BUTTON PRESSED

    public void next_button_pressed ()
    {

        PlayerPrefs.SetInt("Playing_first_time", 0);

        Time.timeScale = 1;

        level_no = level_no + 1;

        // Writes the next level into the shared GameManager.level_no, which the next scene reads
        // in Start.
        GameManager.level_no = level_no;

        loading_obj.SetActive(true);



        // Level 51 or 101 goes to the main menu with weapon selection off, level 2 to the main
        // menu with it on, and level 1 straight to scene "1". Any other level has a 1 in 3 chance
        // (Random.Range(0, 3) yields 0, 1 or 2) of loading scene "1" directly; otherwise it goes
        // to the main menu with weapon selection on.
        if(level_no == 51 || level_no == 101)
        {
            //  LOAD MAIN MENU FOR WEAPONS
            GameManager1.make_weapon_selection=false;
            loading_obj.SendMessage("start_loading","main_menu") ;
        }
        else if (level_no == 2)
        {
            GameManager1.make_weapon_selection = true;
            loading_obj.SendMessage("start_loading", "main_menu");
        }
        else if(level_no == 1)
        {
            loading_obj.SendMessage("start_loading","1") ;
        }
        else if (UnityEngine.Random.Range(0, 3) == 1)
        {
            loading_obj.SendMessage("start_loading", "1");
        }
        else
        {
            GameManager1.make_weapon_selection = true;
            loading_obj.SendMessage("start_loading", "main_menu");
        }
    }

    //  MANAGE BUY PRESSED

    public void buy_button_pressed ()
    {
        store_panel.SetActive(true);
        store_panel.SendMessage("set_prev_panel",level_fail_panel) ;
        level_fail_panel.SetActive(false);

    }

    //  MANAGE THE AIRSIKE PRESSED

    public void air_strike_pressed ()
    {
        // The count comes from set_items_gui_values; with none left, the store opens over the
        // in-game panel instead.
        if(total_air_strikes > 0)
        {
            store_controller.bombard_enemies();
            Camera.main.SendMessage("play_request_air_strike",SendMessageOptions.DontRequireReceiver) ;
        }
        else{
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel",ingame_penel) ;
            ingame_penel.SetActive(false);
        }

    }

    //  MANAGE MEDIC KIT BUTTON

    public void medi_kit_pressed ()
    {
        // Same pattern as air strikes: use a kit if the cached count is above zero, otherwise open
        // the store.
        if(total_medic_packs > 0)
        {
            store_controller.use_medic_kit() ;
        }
        else
        {
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel",ingame_penel) ;
            ingame_penel.SetActive(false);
        }

    }


    public void reward_okay_pressed()
    {
        reward_panel.SetActive(false);
    }

    //  MANAGE END OF GAME


    public void game_is_ended (bool status)
    {
        // The guard makes this run only once per scene, even if both a win and a loss are
        // reported.
        if(!is_game_ended)
        {
            PlayerPrefs.SetInt("Playing_first_time", 0);
            is_game_ended = true;
            // Resets the time scale so the delayed make_game_end_mode below fires even if the game
            // was paused.
            Time.timeScale = 1;
            game_status = status;

            calculate_scores();

            // Mode becomes 2 after 0.2 s of scaled time.
            Invoke("make_game_end_mode",0.2f);
        }
    }

    //  CALLED FROM THE INVOKE

    public void make_game_end_mode()
    {
        Mode=2;
    }

    //  CALCULATE THE END OF GAME SCORES

    public void calculate_scores()
    {
        total_coins = 0;
        if(game_status)
        {
            // Uses the time captured when the goal was first met, not the current clock.
            time_remain = time_to_completed;
            // For example, 125.4 s gives Floor(2.09) = "02" and Floor(5.4) = "05", so the label
            // reads "02:05".
            String RemainTime = Mathf.Floor(time_remain / 60).ToString("00") + ":" + Mathf.Floor(time_remain % 60).ToString("00");
            time_remain_end.text =RemainTime ;
            // Integer division halves the sum. Score 60, 3 exact hits, 0 added bullets and 45.7 s
            // left give (60 + 3 + 0 + 45) / 2 = 54 coins, which are added to the saved
            // total_coins.
            total_coins = current_score+ current_more_than+add_bullets*2+(int)time_remain ;
            total_coins=total_coins/2;
            coins_total= total_coins ;
            int current_game_coins = PlayerPrefs.GetInt("total_coins");
            current_game_coins =current_game_coins + total_coins ;
            PlayerPrefs.SetInt("total_coins",current_game_coins );

            level_success_panel.SetActive(true);

            // Cleared before the coroutines below start, so they wait until the success panel's
            // effect makes it true again.
            level_success.is_effect_completed = false;
            int levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
            // Rewards and unlocks happen only when finishing the highest unlocked level, so
            // replaying an earlier level gives neither.
            if (level_no >= levels_unlocked)
            {
                int medi_kit_rewarded, air_strike_rewarded;
                // Bonus items depend on the unlocked count before it is incremented. Counts 1, 5,
                // 13, 22, 31 and 45 each give a fixed pair of kits and strikes; other counts give
                // none.
                if(levels_unlocked == 1)
                {
                    medi_kit_rewarded =1;
                    air_strike_rewarded = 1;
                    StartCoroutine(show_reward(medi_kit_rewarded,air_strike_rewarded));
                }

                if (levels_unlocked == 5)
                {
                    medi_kit_rewarded = 1;
                    air_strike_rewarded = 2;
                    StartCoroutine(show_reward(medi_kit_rewarded, air_strike_rewarded));
                }

                if (levels_unlocked == 13)
                {
                    medi_kit_rewarded = 1;
                    air_strike_rewarded = 2;
                    StartCoroutine(show_reward(medi_kit_rewarded, air_strike_rewarded));
                }

                if (levels_unlocked == 22)
                {
                    medi_kit_rewarded = 2;
                    air_strike_rewarded = 1;
                    StartCoroutine(show_reward(medi_kit_rewarded, air_strike_rewarded));
                }

                if (levels_unlocked == 31)
                {
                    medi_kit_rewarded = 1;
                    air_strike_rewarded = 3;
                    StartCoroutine(show_reward(medi_kit_rewarded, air_strike_rewarded));
                }

                if (levels_unlocked == 45)
                {
                    medi_kit_rewarded = 1;
                    air_strike_rewarded = 1;
                    StartCoroutine(show_reward(medi_kit_rewarded, air_strike_rewarded));
                }
                
                levels_unlocked = levels_unlocked+1;

                PlayerPrefs.SetInt("levels_unlocked", levels_unlocked);


                
            }

            //  show ads

            StartCoroutine(check_is_heyzap_avail());
            Camera.main.SendMessage("play_mission_accomplish_sound",SendMessageOptions.DontRequireReceiver) ;

            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);

            level_success level_success_script = level_success_panel.GetComponent<level_success>() ;
            // Star flags in order: score reached, enough exact hits, added bullets within the
            // limit, and completion time at or under the level's star_time.
            level_success_script.set_game_values(current_score >= total_score_req,  current_more_than  >= req_more_than, add_bullets <= req_add_bullets, time_remain <= env_meta_script.star_time,current_score,total_coins) ;


        }
        else
        {
            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
            // Loss path: no coins, rewards or unlock, just the fail panel and an ad request.
            level_fail_panel.SetActive(true);
            show_ads() ;
        }
    }


    public IEnumerator show_reward(int medi_kit_rewarded, int air_strike_rewarded)
    {
        // Polls once per frame until the success effect finishes, so the reward panel opens after
        // it.
        while(!level_success.is_effect_completed)
        {
            yield return null;
        }

        //  UPDATE THE COUNT OF MEDI KIT AND AIR STRIKE

        int current_medi = PlayerPrefs.GetInt("medic_pack_count");
        // The rewarded items are added to the saved counts in PlayerPrefs, not only shown.
        current_medi = medi_kit_rewarded + current_medi;
        PlayerPrefs.SetInt("medic_pack_count", current_medi) ;

        int current_strike = PlayerPrefs.GetInt("air_strike_count");
        current_strike =current_strike + air_strike_rewarded  ;
        PlayerPrefs.SetInt("air_strike_count", current_strike);


        //  SHOW THE REWARDED PANEL
        reward_panel.SetActive(true);
        item_1_reward.text = medi_kit_rewarded.ToString();
        item_2_reward.text = air_strike_rewarded.ToString();


    }
    //  MANAGE SHIELD BAR

    public void health_changes(int overall_damage)
    {
        // Damage below 0 pushes health over 100, and the excess is kept as shield. Damage −20
        // gives health 100 and shield 20; damage 130 gives health 0.
        player_health = 100 - overall_damage;


        shield_value = 0;
        if (player_health > 100)
        {
            shield_value = player_health - 100;
            player_health = 100; 
        }

        if (player_health < 0)
        {
            player_health = 0; 
        }

        health_value_count.text =  player_health.ToString() ;
    }

    //  STORE INITIALIZATION
    store_item_controller store_controller;
    int total_air_strikes, total_medic_packs, shield_value, total_shields ;
    store store_script ;
    int store_random_help_index;



    //  SET THE GUI  ITEM VALUES
    public void set_items_gui_values (int air_strike_value, int medic_pack_value, int shield_count_value)
    {
        // Cached for air_strike_pressed and medi_kit_pressed, which open the store when the count
        // is 0.
        total_air_strikes = air_strike_value;
        total_medic_packs = medic_pack_value;
        total_shields = shield_count_value;


        air_strike_count.text = total_air_strikes.ToString();
        medi_kit_count.text = total_medic_packs.ToString();
    }



    //  ASK TO PLAY AGAIN


    public void start_play ()
    {

            Time.timeScale = 1;
            // Reloads the current scene, which resets the instance fields; the static counters
            // keep their values.
            Application.LoadLevel(Application.loadedLevel) ;


    }


    //  UPDATE REFRESHED VALUES

    int last_saved_missile_count = 0;
    public void refresh_values ()
    {
        store_controller.calculate_variable_values();
    }

    public int total_level_rockets;

    //  SHOW ADS


    GameObject ads_obj;



    bool loading;

    //  SINGLE SHOOT BTN

    [HideInInspector]
    public bool should_show_crosshair=false;
    public GameObject shoot_btn;

    [HideInInspector]
    public bool red_cross_hair = false;

    public GameObject rocket_launcher_obj;

    [HideInInspector]
    public int rocket_remaining = 0;



    GameManager manager_script;

    array_start_pos env_meta_script;

    int total_bullets;


    [HideInInspector]
    public bool can_fire = false;

    public IEnumerator permit_to_fire()
    {
        yield return new WaitForSeconds(0.3f);
        // Start sets can_fire to false; this coroutine sets it to true 0.3 s of scaled time after
        // it is started.
        can_fire = true;
    }

    public void show_ads ()
    {
        if(ads_obj != null)
        {
            // Counts only requests actually sent; if Start found no ads object, nothing happens.
            ads_counter = ads_counter + 1;
            ads_obj.SendMessage("start_ad");
        }
        
    }

  //  CHECK IS HEYZAP ADS AVAILABLE

    [HideInInspector]
    public int total_coins;

    public IEnumerator check_is_heyzap_avail()
    {
        while(!level_success.is_effect_completed)
        {
            yield return null;
        }

        // The counter starts at 1, so the first success makes it 2 and shows no prompt, and every
        // second success after that does. The rate prompt comes first until answered, then the
        // share prompt until shared. Otherwise, or on even counts, both panels are hidden and an
        // ad is shown except on level 1.
        rate_us_iterator++;
        if (PlayerPrefs.GetInt("rate_us_propmt", 0) == 0 &&  rate_us_iterator % 2 == 1)
        {
            show_ads();
            should_show_rate_us = true;
            this.rate_us_panel.SetActive(true);
            
        }
        else if (PlayerPrefs.GetInt("share_us_propmt", 0) == 0 && rate_us_iterator % 2 == 1)
        {
            show_ads();
            should_show_rate_us = false;
            this.rate_us_panel.SetActive(false);
            share_us_panel.SetActive(true);
        }
        else
        {
            this.rate_us_panel.SetActive(false);
            share_us_panel.SetActive(false);

            //  SHOW IF IT IS NOT LEVEL 1 
            if (level_no != 1)
            {
                show_ads();
            }
        }
    }

    public void added_coins_panel_ok_button ()
    {
        added_coins_panel.SetActive(false);
    }

    public void reward_video_add_coins ()
    {
        int current_total_coins = PlayerPrefs.GetInt("total_coins");
        // The earned coins were already saved once in calculate_scores, so adding them again here
        // doubles the payout. The label shows twice the amount, e.g. 54 becomes 108.
        current_total_coins = current_total_coins + total_coins;
        PlayerPrefs.SetInt("total_coins", current_total_coins);

        doubled_panel.SetActive(true);
        total_coins = total_coins+ total_coins;
        double_coins_text.text =total_coins.ToString() ;
        game_end_total_coins.text = total_coins.ToString();
    }

    public void share_add_coins()
    {
        int current_coins = PlayerPrefs.GetInt("total_coins");
        current_coins = current_coins + 100;
        PlayerPrefs.SetInt("total_coins", current_coins);
        // The share reward adds 100 coins to the save and to the end-of-level total shown.
        total_coins = total_coins + 100;

        game_end_total_coins.text = total_coins.ToString();
    }


    public void share_game ()
    {
        Share share_script = FindObjectOfType(typeof(Share)) as Share;
        share_script.share_game();
        share_add_coins();
        // The flag stops further share prompts in the end-of-level coroutine.
        PlayerPrefs.SetInt("share_us_propmt", 1);
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(true);
    }

    public void simple_share  ()
    {
        Share share_script = FindObjectOfType(typeof(Share)) as Share;
        share_script.share_game();
    }

    public void share_close_btn()
    {
        share_us_panel.SetActive(false);
    }

    public void ok_pressed_doubled()
    {
        doubled_panel.SetActive(false);
    }

    public void ok_pressed_share_added_coins()
    {
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(false);
    }

    public void open_nec_panel()
    {
        nec_panel.SetActive(true);
    }
        
    public void remove_ads ()
    {
       // Looks the ads object up again in case it was missing when Start ran.
       if (ads_obj == null)
         {
             ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
         }

         if(ads_obj != null)
         {
             ads_obj.SendMessage("buy_remove_ads");
         }
    }

    public void more_cash()
    {
        nec_panel.SetActive(true);
    }
}
