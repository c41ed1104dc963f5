/*
 * Persistent singleton that picks the opponent bot level, our_bot, for each multiplayer game.
 * return_Bot uses a fixed script while first_5_game is below 4, then applies streak rules. Four or
 * more wins in a row give a hard bot, three or more losses an easy one, and otherwise a weighted
 * random draw decides. Progress and streaks are saved to PlayerPrefs and reloaded at Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Multiplayer_Manager : SingletonComponent<Multiplayer_Manager>
{
    /// <summary>
    /// Holds 3 until return_Bot first assigns it.
    /// </summary>
    public int our_bot = 3;
    public int first_5_game;
    public int win_Streak;
    public int lose_Streak;
    public int enemy_Sprite_Id = 10;
    /// <summary>
    /// 17 of the 20 entries are K, so the easy list is drawn from 85% of the time.
    /// </summary>
    public List<string> easy_Or_hard_List = new List<string>()
    {
        "K", "K", "K","K","K","K","K","K","K","K","K","K","K","K","K","K","K","Z","Z","Z"
    };
    /// <summary>
    /// Repeated values weight the draw: 5 to 8 appear twice each, 3 and 4 once.
    /// </summary>
    public List<int> easy_List = new List<int>()
    {
        3,4,5,5,6,6,7,7,8,8
    };
    public List<int> hard_List = new List<int>()
    {
        9,10,11
    };
    // Start is called before the first frame update
    public void Start()
    {
        // Kept across scene loads so the counters and our_bot survive.
        DontDestroyOnLoad(this.gameObject);
        load_All();
    }
    public void return_Bot()
    {
        // Counts 0 to 3 use the scripted levels 2, 4, 9 and 3, in that order.
        if (first_5_game < 4)
        {
            first_5_game_method();
        }
        else
        {
            winStreak_Or_LoseStreak_Method();
        }
    }
    public void first_5_game_method()
    {
        if (first_5_game == 0)
        {
            our_bot = 2;
            // Each scripted step advances and saves the counter, so the next call moves on to the
            // next level.
            first_5_game_Increase();
            Debug.Log("BOT 1. Oyun" + our_bot);
        }
        else if (first_5_game == 1)
        {
            our_bot = 4;
            first_5_game_Increase();
            Debug.Log("BOT 2. Oyun" + our_bot);
        }
        else if (first_5_game == 2)
        {
            our_bot = 9;
            first_5_game_Increase();
            Debug.Log("BOT 3. Oyun" + our_bot);
        }
        else if (first_5_game == 3)
        {
            our_bot = 3;
            first_5_game_Increase();
            Debug.Log("BOT 4. Oyun" + our_bot);
        }
        else if (first_5_game == 4)
        {
            our_bot = 8;
            first_5_game_Increase();
            Debug.Log("BOT 5. Oyun" + our_bot);
        }
    }
    public void winStreak_Or_LoseStreak_Method()
    {
        if (win_Streak >= 4)
        {
            // The upper bound is exclusive, so this gives 9 or 10.
            our_bot = UnityEngine.Random.Range(9, 11);
            Debug.Log("BOT WinStreak" + our_bot);
        }
        else if (lose_Streak >= 3)
        {
            // Gives 3 or 4.
            our_bot = UnityEngine.Random.Range(3, 5);
            Debug.Log("BOT LoseStreak" + our_bot);
        }
        else
        {
            easy_Or_hard_Method();
        }
    }
    public void easy_Or_hard_Method()
    {
        // The exclusive upper bound gives indices 0..19: 17 "K" and 3 "Z" entries.
        if (easy_Or_hard_List[UnityEngine.Random.Range(0, 20)] == "K")
        {
            // Draws indices 0..9 of easy_List.
            our_bot = easy_List[UnityEngine.Random.Range(0, 10)];
            Debug.Log("BOT Kolay Bot" + our_bot);
        }
        else
        {
            // Draws indices 0..2, which gives 9, 10 or 11 from hard_List.
            our_bot = hard_List[UnityEngine.Random.Range(0, 3)];
            Debug.Log("BOT Zor Bot" + our_bot);
        }
    }
    public void first_5_game_Increase()
    {
        first_5_game++;
        // Saved right away so the scripted sequence resumes after a restart.
        PlayerPrefs.SetInt("First_5_game", first_5_game);
        PlayerPrefs.Save();
    }
    public void win_Streak_Increase()
    {
        // A win resets the loss streak to 0, and both values are saved.
        win_Streak++;
        lose_Streak = 0;
        PlayerPrefs.SetInt("winStreak", win_Streak);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("lose_Streak", lose_Streak);
        PlayerPrefs.Save();
        // Only wins report to the leaderboard, with a value of 1.
        SingletonComponent<PlayFabLogin>.Instance.LeaderBoard(1);
    }
    public void lose_Streak_Increase()
    {
        // Mirror of win_Streak_Increase, without the leaderboard call.
        lose_Streak++;
        win_Streak = 0;
        PlayerPrefs.SetInt("lose_Streak", lose_Streak);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("winStreak", win_Streak);
        PlayerPrefs.Save();
    }
    public void load_All()
    {
        // Missing keys default to 0, which starts the scripted first games.
        if (PlayerPrefs.HasKey("First_5_game"))
        {
            first_5_game = PlayerPrefs.GetInt("First_5_game");
        }
        else
        {
            first_5_game = 0;
        }
        if (PlayerPrefs.HasKey("winStreak"))
        {
            win_Streak = PlayerPrefs.GetInt("winStreak");
        }
        else
        {
            win_Streak = 0;
        }
        if (PlayerPrefs.HasKey("lose_Streak"))
        {
            lose_Streak = PlayerPrefs.GetInt("lose_Streak");
        }
        else
        {
            lose_Streak = 0;
        }
    }
}
