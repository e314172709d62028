using UnityEngine;

[System.Serializable]
public class Play : MonoBehaviour
{

    public Card_suffling card_suffling;
    public Tram_control tram_control;
    public Point_card_control point_card_control;
    public Point_t2_control point_t2_control;
    public Point_card_control point_card_control2;
    public Point_t2_control point_t2_control2;
    public Background_change background_change;

    public float seconds = 0.3f;

    public GUISkin Menuskin;
    public GUISkin Menuskin2;

    public AudioClip no_no_no;
    public AudioClip hit;
	public AudioClip click;
    public AudioClip grab;


    /// <summary>
    /// Turn order runs 2, 3, 4, then back to 1; players 1 and 3 form team 1.
    /// </summary>
    public int current_player; // 1 playet,2 player two,3 partner,4 player four
    /// <summary>
    /// Counts cards placed in the current trick; reaching 4 triggers valuation and winner
    /// selection.
    /// </summary>
    public int no_of_play;
    /// <summary>
    /// Counts finished tricks; once it exceeds 7 the hand is scored.
    /// </summary>
    public int how_many_times;
    /// <summary>
    /// Holds the first card played in a trick, and its first character is the suit to follow; "0"
    /// means no card led yet.
    /// </summary>
    public string card_name = "0";
    public string player_1_card = "0";
    public string player_2_card = "0";
    public string player_3_card = "0";
    public string player_4_card = "0";
    public int player_1_cardvalue;
    public int player_2_cardvalue;
    public int player_3_cardvalue;
    public int player_4_cardvalue;

    public int high_card_player;
    public string high_card = "0";
    public int high_cardvalue;
    public string tram = "0";

    public bool play_again = true;
    
    public bool illigal_move = false;

    public bool get_it;
    public bool pause;
    public bool pause2;
    public bool pause_player_2;
    public bool pause_player_3;
    public bool pause_player_4;
    public bool show_tram_by_player_2;
    public bool show_tram_by_player_3;
    public bool show_tram_by_player_4;

    public int team_1_point;
    public int team_2_point;
    public int sound_play_temp;

    // Use this for initialization
    public void Start()
    {

        card_suffling = (Card_suffling)GameObject.Find("Play Card").GetComponent(typeof(Card_suffling));
        tram_control = (Tram_control)GameObject.Find("Tram Card").GetComponent(typeof(Tram_control));
        point_card_control = (Point_card_control)GameObject.Find("h6").GetComponent(typeof(Point_card_control));
        point_t2_control = (Point_t2_control)GameObject.Find("c6").GetComponent(typeof(Point_t2_control));
        point_card_control2 = (Point_card_control)GameObject.Find("s6").GetComponent(typeof(Point_card_control));
        point_t2_control2 = (Point_t2_control)GameObject.Find("d6").GetComponent(typeof(Point_t2_control));
        background_change = (Background_change)GameObject.Find("Background").GetComponent(typeof(Background_change));


    }

    // Update is called once per frame
    public void Update()
    {
        // ==========Execute by system===========


        // Initial game or play again


        if (card_suffling.game_on == false)
        {
            // The player before first_player is chosen, wrapping 1 to 4, so that turn order lands
            // on first_player.
            if (card_suffling.first_player == 1)
                current_player = 4;
            else
                current_player = card_suffling.first_player - 1;

            how_many_times = 0;
            no_of_play = 0;
            card_name = "0";


        }




        // Runs every frame while it is player 1's turn.
        if (current_player == 1 && card_suffling.game_on == true)
            card_suffling.allingment(); // if player 1 start first allingment executed before original start up



        //if player 1 make first move all of the other players are played by computer 
        if(card_suffling.game_on == true && no_of_play < 4)
        if (current_player == 2) 
            player_2();
	    else if (current_player == 3) 
            player_3();
	    else if (current_player == 4) 
            player_4();






        // Players play 4 card one by one

        // variable no_of_play count the number of cards placed on board
        if (no_of_play > 3)
        {
            // Runs every frame until get_it resets no_of_play, so these calls repeat while the
            // trick waits to be collected.
            card_suffling.allingment();              // disable human interactions when player one reach 4 card in the tram after his move
            card_value_assaign(); // value of player cards are given && high card and tram check are done after the end of checkcard valuation
            high_card_check();  // check which card is the highest on the board
            play_again = false; // no further action required for system initiation until the highest is reached.  
        }



        // Finish the last play of all cards
        // calculate who got the game and enable Game_on   
        if (how_many_times > 7)
        {

            // Clearing game_on makes the next frame reset turn state; scoring below runs in this
            // same frame.
            card_suffling.game_on = false;

            // player one and player 3 is in a team
            // Check validity of 4 card played against bid quantitiy
            // Executed once at the end of all plays

            if (card_suffling.top_caller == 1 || card_suffling.top_caller == 3)
            {
                // Team 1 gains one point for making the bid, one more if an opponent doubled and
                // two more for a redouble; failing costs the same amounts. A made bid with double
                // and redouble gives +4.
                if (team_1_point >= card_suffling.max_call)
                {
                    // Both team 1 point displays get the same amount, so they stay in step.
                    point_card_control.point = point_card_control.point + 1;
                    point_card_control2.point = point_card_control2.point + 1;
                    if (card_suffling.player_2_double == true || card_suffling.player_4_double == true)
                    {
                        point_card_control.point = point_card_control.point + 1;
                        point_card_control2.point = point_card_control2.point + 1;
                    }
                    if (card_suffling.re_double == true)
                    {
                        point_card_control.point = point_card_control.point + 2;
                        point_card_control2.point = point_card_control2.point + 2;
                    }

                }
                else
                {
                    point_card_control.point = point_card_control.point - 1;
                    point_card_control2.point = point_card_control2.point - 1;
                    if (card_suffling.player_2_double == true || card_suffling.player_4_double == true)
                    {
                        point_card_control.point = point_card_control.point - 1;
                        point_card_control2.point = point_card_control2.point - 1;
                    }
                    if (card_suffling.re_double == true)
                    {
                        point_card_control.point = point_card_control.point - 2;
                        point_card_control2.point = point_card_control2.point - 2;
                    }
                }
                point_card_control.gui_on = true;
            }

            else if (card_suffling.top_caller == 2 || card_suffling.top_caller == 4)
            {

                // For team 2 only the double by player 1 or 3 counts; re_double is not applied
                // here.
                if (team_2_point >= card_suffling.max_call)
                {
                    point_t2_control.point = point_t2_control.point + 1;
                    point_t2_control2.point = point_t2_control2.point + 1;
                    if (card_suffling.player_1_double == true || card_suffling.player_3_double == true)
                    {
                        point_t2_control.point = point_t2_control.point + 1;
                        point_t2_control2.point = point_t2_control2.point + 1;
                    }

                }
                else
                {
                    point_t2_control.point = point_t2_control.point - 1;
                    point_t2_control2.point = point_t2_control2.point - 1;
                    if (card_suffling.player_1_double == true || card_suffling.player_3_double == true)
                    {
                        point_t2_control.point = point_t2_control.point - 1;
                        point_t2_control2.point = point_t2_control2.point - 1;
                    }
                }

                point_t2_control.gui_on = true;
            }

        }








        
        //=========================================================
        
        //=============Execute by player1========================      

        // get_it is only true when player1 click the middle onto the board

        int order = 0;
        if (get_it == true)
        {
			
            // Declare each child in the scene
            Transform[] ts = this.gameObject.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts) {
			if(t.gameObject.name.Length < 4)
				{
				order = (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder;
				// A card played in trick n (0-based) gets sorting order 32 + 4*(n+1) + position,
				// so this picks up the cards of the trick being collected and anything played
				// later. For trick 0 that is 36 and up.
				if (order >= (32 + (4 * (how_many_times + 1))))
				{
					
					// Collected cards move toward the winner's seat.
					if (high_card_player == 1)
						t.gameObject.transform.position = new Vector3(1.7f, -3.1f, 0);
					else if (high_card_player == 2)
						t.gameObject.transform.position = new Vector3(5.5f, 0, 0);
					else if (high_card_player == 3)
						t.gameObject.transform.position = new Vector3(1.7f, 3.1f, 0);
						else if (high_card_player == 4)
						t.gameObject.transform.position = new Vector3(-5.5f, 0, 0);
					

				}
			}
			}
            audio.clip = grab;
            audio.Play();
            audio.loop = false;

            get_it = false;
            play_again = true;
            // how_many_times goes up before current_point runs and before the next trick's sorting
            // orders are computed.
            how_many_times++;
            current_point();
            no_of_play = 0;  // Reset number of play
            card_name = "0"; // Reset first card played in a play
            // The card names are cleared so the next trick's comparisons and the illegal-move
            // check start fresh.
            player_1_card = "0";//  Reseted to tackle the conditional statement in case of illegal move by player 1
            player_2_card = "0";
            player_3_card = "0";
		    player_4_card = "0";
            


        }

    } // Update ends


    // =============player one ends==================

    // This method is only use for player one by separation the illigal move detection in this program

    public void player_1()
    {
        // Only children with names shorter than 4 characters are treated as cards.
        int order = 0;
        illigal_move = false; // Reset everytime player 1 move happen. 
        // Declare each child in the scene
        Transform[] ts = this.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in ts) {
			if(t.gameObject.name.Length < 4)
		{
                order = (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder;
			// Player 1's hand uses sorting orders 0-3 and 16-19. If a card of the led suit is
			// still in hand, the move is flagged and the game is frozen until the dialog is
			// closed.
			if (order < 4 || (order >= 16 && order < 20 ))
			if (t.gameObject.name[0] == card_name[0])
			{
				illigal_move = true;
				pause = true;
				Time.timeScale = 0;
				break;
			}
			}
			
		}
	}



        // This method use for player 2 by respecting the illigal move regulation of a player 


    public void player_2()
	{

        // Time interruption added every 0.3 second

        seconds -= 1 * Time.deltaTime;
		// The computer player acts only after the 0.3 s countdown runs out, which paces its moves;
		// Time.timeScale 0 also stops it.
		if (seconds <= 0) {
			seconds = 0.3f;
        int order = 0;
        // i ends as the index of the last card found, so 0 means one card is left and -1 means
        // none.
        int i=-1; // Take ten position in player 2 card by i variable
        // Room for 8 cards, which is the most a player holds since a hand lasts 8 tricks.
        string[] trace = new string[8];
        // Declare each child in the scene
        Transform[] ts = this.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in ts) {
			if(t.gameObject.name.Length < 4)
            {
                order = (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder;
                // Player 2's hand uses sorting orders 4-7 and 20-23.
                if ((order >= 4 && order < 8) || (order >= 20 && order < 24))
                {

                    i++;
                    trace[i] = t.gameObject.name;
                }
            }
        }

        // player 2 removing illigal moves

        if (i == 0)
        {
            // With one card left there is no choice, and if it leads the trick it also sets the
            // suit to follow.
            if (card_name == "0")
            {
                card_name = trace[i];
                player_2_card = trace[i];
            }
            else
                player_2_card = trace[i];
        }
        else player_2_on(trace, i);

        // After removing the illigal move checker 
        // Now player 2 move executed.

        // player_2_card variable compared with the real name in the scene


        foreach (Transform t in ts)
        {
            if (t.gameObject.name == player_2_card)
            {
                (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder = no_of_play + 4 * (how_many_times + 1) + 32;
                card_suffling.allingment();
                t.gameObject.transform.position = new Vector3(1.1f, 0, 0);
                audio.clip = click;
                audio.Play();
                audio.loop = false;
                // Turn advances only when a matching card was found and placed; otherwise this
                // player retries after the next countdown.
                current_player = current_player + 1; // this means next player play
                no_of_play = no_of_play + 1;
                break;
            }
        }
    }
	}



    public void player_3()
    {

        // Time interruption added every 0.3 second

        seconds -= 1 * Time.deltaTime;
		if (seconds <= 0) {
			seconds = 0.3f;
        int order = 0;
        int i = -1; // Take ten position in player 3 card by i variable
        string[] trace = new string[8];
        // Declare each child in the scene
        Transform[] ts = this.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in ts) {
			if(t.gameObject.name.Length < 4)
            {
                order = (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder;
                // Player 3's hand uses sorting orders 8-11 and 24-27.
                if ((order >= 8 && order < 12) || (order >= 24 && order < 28))
                {

                    i++;
                    trace[i] = t.gameObject.name;
                }
            }
        }

        // player 3 removing illigal moves

        if (i == 0)
        {
            if (card_name == "0")
            {
                card_name = trace[i];
                player_3_card = trace[i];
            }
            else
                player_3_card = trace[i];
        }
        else player_3_on(trace, i);

        // After removing the illigal move checker 
        // Now player 3 move executed.

        // player_3_card variable compared with the real name in the scene


        foreach (Transform t in ts)
        {
            if (t.gameObject.name == player_3_card)
            {
                (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder = no_of_play + 4 * (how_many_times + 1) + 32;
                card_suffling.allingment();
                t.gameObject.transform.position = new Vector3(0.6f, 0.45f, 0);
                audio.clip = click;
                audio.Play();
                audio.loop = false;
                current_player = current_player + 1; // this means next player play
                no_of_play = no_of_play + 1;
                break;
            }
        }
		}
    }


    public void player_4()
    {

        // Time interruption added every 0.3 second

        seconds -= 1 * Time.deltaTime;
		if (seconds <= 0) {
			seconds = 0.3f;
        int order = 0;
        int i = -1; // Take ten position in player 4 card by i variable
        string[] trace = new string[8];
        // Declare each child in the scene
        Transform[] ts = this.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in ts) {
			if(t.gameObject.name.Length < 4)
            {
                order = (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder;
                // Player 4's hand uses sorting orders 12-15 and 28-31.
                if ((order >= 12 && order < 16) || (order >= 28 && order < 32))
                {

                    i++;
                    trace[i] = t.gameObject.name;
                }
            }
        }

        // player 4 removing illigal moves

        if (i == 0)
        {
            if (card_name == "0")
            {
                card_name = trace[i];
                player_4_card = trace[i];
            }
            else
                player_4_card = trace[i];
        }
        else player_4_on(trace, i);

        // After removing the illigal move checker 
        // Now player 4 move executed.

        // player_4_card variable compared with the real name in the scene


        foreach (Transform t in ts)
        {
            if (t.gameObject.name == player_4_card)
            {
                (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder = no_of_play + 4 * (how_many_times + 1) + 32;
                card_suffling.allingment();
                t.gameObject.transform.position = new Vector3(0.1f, 0, 0);
                audio.clip = click;
                audio.Play();
                audio.loop = false;
                // Wraps the turn from player 4 back to player 1.
                current_player = 1;// after player 4 current player back to 1
                no_of_play = no_of_play + 1;
                break;
            }
        }
	}
    }

    // Computer players choose their card from trace[0..i]

    public void player_2_on(string[] trace, int i)
    {
        player_2_card = computer_card(trace, i, ref pause_player_2);
    }

    public void player_3_on(string[] trace, int i)
    {
        player_3_card = computer_card(trace, i, ref pause_player_3);
    }

    public void player_4_on(string[] trace, int i)
    {
        player_4_card = computer_card(trace, i, ref pause_player_4);
    }

    // A lead is the highest card, which also sets the suit to follow. A follower plays its highest
    // card of the led suit; without one it asks for the hidden trump, pausing the game and
    // returning "0" so that it plays on its next turn, or with the trump shown plays its highest
    // trump, or else its lowest card.
    string computer_card(string[] trace, int i, ref bool pause_player)
    {
        if (card_name == "0")
        {
            card_name = pick_card(trace, i, '*', true);
            return card_name;
        }
        string card = pick_card(trace, i, card_name[0], true);
        if (card != null)
            return card;
        if (!tram_control.show_tram)
        {
            pause_player = true;
            Time.timeScale = 0;
            return "0";
        }
        card = pick_card(trace, i, "0cdhs"[card_suffling.final_tram], true);
        if (card != null)
            return card;
        return pick_card(trace, i, '*', false);
    }

    // The highest (or lowest) ranked card of trace[0..i] in the suit, '*' for any suit; null if none.
    string pick_card(string[] trace, int i, char suit, bool highest)
    {
        string card = null;
        for (int k = 0; k <= i; k++)
        {
            if (suit != '*' && trace[k][0] != suit)
                continue;
            if (card == null || (card_rank(trace[k]) > card_rank(card)) == highest)
                card = trace[k];
        }
        return card;
    }

    // Rank within a suit, J > 9 > A > 10 > K > Q > 8 > 7, from 8 down to 1.
    public int card_rank(string name)
    {
        return "78qk1a9j".IndexOf(name[1]) + 1;
    }

    // Points: J 3, 9 2, A 1, 10 1, the rest 0.
    public int card_point(string name)
    {
        return new int[] { 0, 0, 0, 0, 0, 1, 1, 2, 3 }[card_rank(name)];
    }

    // A card of the led suit is worth its rank, a trump once shown ranks above every led card,
    // and any other card is worth 0.
    public void card_value_assaign()
    {
        tram = "0cdhs".Substring(card_suffling.final_tram, 1);
        player_1_cardvalue = card_value(player_1_card);
        player_2_cardvalue = card_value(player_2_card);
        player_3_cardvalue = card_value(player_3_card);
        player_4_cardvalue = card_value(player_4_card);
    }

    int card_value(string name)
    {
        if (tram_control.show_tram && name[0] == tram[0])
            return card_rank(name) + 8;
        if (name[0] == card_name[0])
            return card_rank(name);
        return 0;
    }

    // The trick's points go to the winner's team, players 1 and 3 or players 2 and 4.
    public void current_point()
    {
        int points = card_point(player_1_card) + card_point(player_2_card) + card_point(player_3_card) + card_point(player_4_card);
        if (high_card_player == 1 || high_card_player == 3)
            team_1_point = team_1_point + points;
        else
            team_2_point = team_2_point + points;
    }

    // Check highest value based on tram

    public void high_card_check()
    {

        // Player 1 is the default winner, and ties go to the earlier player because only a
        // strictly greater value replaces the leader. The card values are set by
        // card_value_assaign before this runs.
        high_card_player = 1;
        high_card = player_1_card;
        high_cardvalue = player_1_cardvalue;

        if (player_2_cardvalue > high_cardvalue)
        {
            high_card_player = 2;
            high_card = player_2_card;
            high_cardvalue = player_2_cardvalue;

        }

        if (player_3_cardvalue > high_cardvalue)
        {
            high_card_player = 3;
            high_card = player_3_card;
            high_cardvalue = player_3_cardvalue;

        }

        if (player_4_cardvalue > high_cardvalue)
        {
            high_card_player = 4;
            high_card = player_4_card;
            high_cardvalue = player_4_cardvalue;

        }


        // The trick winner leads the next trick.
        if (high_card_player == 1)
            current_player = 1;
        else if (high_card_player == 2)
            current_player = 2;
        else if (high_card_player == 3)
            current_player = 3;
        else if (high_card_player == 4)
            current_player = 4;

    }


    // Check highest value based not by tram
    // Required to calculate who is the top bidder


    public void high_card_check2()
    {

        // Same comparison without changing current_player, for use in deciding the top bidder.
        high_card_player = 1;
        high_card = player_1_card;
        high_cardvalue = player_1_cardvalue;

        if (player_2_cardvalue > high_cardvalue)
        {
            high_card_player = 2;
            high_card = player_2_card;
            high_cardvalue = player_2_cardvalue;

        }

        if (player_3_cardvalue > high_cardvalue)
        {
            high_card_player = 3;
            high_card = player_3_card;
            high_cardvalue = player_3_cardvalue;

        }

        if (player_4_cardvalue > high_cardvalue)
        {
            high_card_player = 4;
            high_card = player_4_card;
            high_cardvalue = player_4_cardvalue;

        }


    }


    public void OnGUI()
    {

        // Your turn display
        if (card_suffling.game_on == true && current_player == 1 && play_again == true)
        {

            // The font scales with screen width, for example 8 * 1092 / 273 = 32 px.
            GUI.skin.label.fontSize = 8 * Screen.width / 273;
            GUI.Label(new Rect(4.5f * Screen.width / 10, 6.5f * Screen.height / 10, Screen.width / 6, Screen.height / 10), "Your Turn");
        }

        // GUI for team's information
        if (card_suffling.game_on == true)
        {
            GUI.skin.label.fontSize = 5 * Screen.width / 273;
            GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.87f, Screen.width / 5, Screen.height / 10), "Opponent's");
            GUI.Label(new Rect(Screen.width * 0.095f, Screen.height * 0.91f, Screen.width / 5, Screen.height / 10), "Point: " + team_2_point);
            GUI.Label(new Rect(Screen.width * 0.825f, Screen.height * 0.87f, Screen.width / 5, Screen.height / 10), "Your Team's");
            GUI.Label(new Rect(Screen.width * 0.845f, Screen.height * 0.91f, Screen.width / 5, Screen.height / 10), "Point: " + team_1_point);

        }


        // Player can not play a card of different suit from a suit he had

        if (pause == true && Time.timeScale == 0)
        {
            GUI.skin = Menuskin;
            Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
            // All dialogs share window ID 1, so only one of them should be active at a time.
            windowRect = GUI.Window(1, windowRect, DoMyWindow, "");
        }
        if (pause2 == true && Time.timeScale == 0)
        {
            GUI.skin = Menuskin;
            Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
            windowRect = GUI.Window(1, windowRect, DoMyWindow2, "");
        }

        // Player interruption asking tram

        if (pause_player_2 == true && Time.timeScale == 0)
        {
            GUI.skin = Menuskin2;
            Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
            windowRect = GUI.Window(1, windowRect, DoMyWindow3, "");
        }
        if (pause_player_3 == true && Time.timeScale == 0)
        {
            GUI.skin = Menuskin2;
            Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
            windowRect = GUI.Window(1, windowRect, DoMyWindow4, "");
        }
        if (pause_player_4 == true && Time.timeScale == 0)
        {
            GUI.skin = Menuskin2;
            Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
            windowRect = GUI.Window(1, windowRect, DoMyWindow5, "");
        }


    }

    public void DoMyWindow(int windowID)
    {
        if (sound_play_temp == 0)
        {
            audio.clip = no_no_no;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }

        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = 30;
        GUI.Label(new Rect(0, 0, 300, 50), "Wrong Move");
        GUI.skin.label.fontSize = 25;
        GUI.Label(new Rect(100, 50, 200, 50), "Please play a");

        // The led card's first letter c, d, h or s names the suit to follow.
        string[] suits = { "Club", "Diamond", "Heart", "Spade" };
        GUI.Label(new Rect(140, 80, 140, 50), suits["cdhs".IndexOf(card_name[0])]);

        GUI.skin = Menuskin;
        GUI.skin.button.fontSize = 20;
        if (GUI.Button(new Rect(180, 130, 60, 40), "ok"))
        {
            // Restores time so the paused game continues.
            Time.timeScale = 1;
            pause = false;
            sound_play_temp = 0;
        }
    }

    public void DoMyWindow2(int windowID)
    {
        // sound_play_temp makes the sound play only once while the window is redrawn each GUI
        // event; it is cleared on ok.
        if (sound_play_temp == 0)
        {
            audio.clip = no_no_no;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }

        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = 30;
        GUI.Label(new Rect(0, 0, 300, 50), "Wrong Move");
        GUI.skin.label.fontSize = 25;
        GUI.Label(new Rect(100, 50, 200, 50), "Please play a");

        // final_tram values 1 to 4 map to Club, Diamond, Heart and Spade.
        if (card_suffling.final_tram == 1)
            GUI.Label(new Rect(140, 80, 140, 50), "Club");
        else if (card_suffling.final_tram == 2)
            GUI.Label(new Rect(140, 80, 140, 50), "Diamond");
        else if (card_suffling.final_tram == 3)
            GUI.Label(new Rect(140, 80, 140, 50), "Heart");
        else if (card_suffling.final_tram == 4)
            GUI.Label(new Rect(140, 80, 140, 50), "Spade");

        GUI.skin = Menuskin;
        GUI.skin.button.fontSize = 20;
        if (GUI.Button(new Rect(180, 130, 60, 40), "ok"))
        {
            // Restores time so the paused game continues.
            Time.timeScale = 1;
            pause2 = false;
            sound_play_temp = 0;
        }


    }


    public void DoMyWindow3(int windowID)
    {
        if (sound_play_temp == 0)
        {
            audio.clip = hit;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }
        GUI.skin = Menuskin2;
        GUI.skin.label.fontSize = 30;
        GUI.Label(new Rect(0, 0, 300, 50), background_change.player_2_name + " wants to");
        GUI.Label(new Rect(50, 45, 250, 50), "know the trump");

        GUI.skin = Menuskin2;
        GUI.skin.button.fontSize = 20;
        if (GUI.Button(new Rect(180, 130, 60, 40), "ok"))
        {
            Time.timeScale = 1;
            pause_player_2 = false;
            // Records which player asked for the trump, then reveals it.
            show_tram_by_player_2 = true; // call by user
            tram_control.show_tram = true;
            sound_play_temp = 0;
        }


    }

    public void DoMyWindow4(int windowID)
    {

        if (sound_play_temp == 0)
        {
            audio.clip = hit;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }
        GUI.skin = Menuskin2;
        GUI.skin.label.fontSize = 30;
        GUI.Label(new Rect(0, 0, 300, 50), background_change.player_3_name + " wants to");
        GUI.Label(new Rect(50, 45, 250, 50), "know the trump");

        GUI.skin = Menuskin2;
        GUI.skin.button.fontSize = 20;
        if (GUI.Button(new Rect(180, 130, 60, 40), "ok"))
        {
            Time.timeScale = 1;
            pause_player_3 = false;
            show_tram_by_player_3 = true; // call by user
            tram_control.show_tram = true;
            sound_play_temp = 0;
        }

    }

    public void DoMyWindow5(int windowID)
    {

        if (sound_play_temp == 0)
        {
            audio.clip = hit;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }
        GUI.skin = Menuskin2;
        GUI.skin.label.fontSize = 30;
        GUI.Label(new Rect(0, 0, 300, 50), background_change.player_4_name + " wants to");
        GUI.Label(new Rect(50, 45, 250, 50), "know the trump");

        GUI.skin = Menuskin2;
        GUI.skin.button.fontSize = 20;
        if (GUI.Button(new Rect(180, 130, 60, 40), "ok"))
        {
            Time.timeScale = 1;
            pause_player_4 = false;
            show_tram_by_player_4 = true; // call by user
            tram_control.show_tram = true;
            sound_play_temp = 0;
        }

    }




    // Show tram once by player 1 on request each time
    // Must usage the if statement each time to update halt value
    // At least one card of a suit played by player ones locked the tram

    public void tram_play_check()
    {
        int order = 0;
        // Declare each child in the scene
        Transform[] ts = this.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform t in ts)
        {
			if(t.gameObject.name.Length < 4)
            {
				order = (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder;
				// Looks at player 1's hand, with sorting orders 0-3 and 16-19.
				if (order < 4 || (order>15 && order<20))
				{	
						
				// Holding a card of the led suit keeps the trump hidden and ends the scan.
				if (card_name [0] == t.gameObject.name [0])
			{
				tram_control.halt = false;
				tram_control.show_tram = false;
				break;
			}
                }
            }
            // This runs for every child that does not match before the loop breaks, so show_tram
            // is set back to true until a matching card stops the scan.
            tram_control.show_tram = true;

        }
    }
}
