using UnityEngine;

[System.Serializable]
public class Card_suffling : MonoBehaviour
{
	/// <summary>
	/// Found by object name in Start; this class reads its show_tram, seven_tram and temp flags and
	/// writes its tram_sprite, temp and seven_tram.
	/// </summary>
	public Tram_control tram_control;
	/// <summary>
	/// Found in Start; supplies card_point for valuing hands, and holds the play counters that the
	/// Update timer watches and begin_again resets.
	/// </summary>
	public Play play;
	/// <summary>
	/// Used only for the player names shown in labels and windows.
	/// </summary>
	public Background_change background_change;
	/// <summary>
	/// Menuskin draws the main labels and buttons, Menuskin2 the marriage window, Menuskin3 the
	/// double and seven-card windows.
	/// </summary>
	public GUISkin Menuskin;
	public GUISkin Menuskin2;
	public GUISkin Menuskin3;
	/// <summary>
	/// Countdown shared by players 2-4 during bidding. Whichever computer player is due runs it
	/// down each frame and resets it to 2 after deciding, so each computer turn takes about two
	/// seconds.
	/// </summary>
	public float seconds = 2.0f;
	/// <summary>
	/// Countdown for Update: while play.no_of_play is above 3 and play_again is false, it runs down
	/// for about two seconds, then sets play.play_again and play.get_it and resets to 2.
	/// </summary>
	public float seconds_2 = 2.0f;
	/// <summary>
	/// Set by new_deal when no cancel flag is raised after the second deal, or by the seven-card
	/// window's OK; Update realigns the hands and checks for marriage only while it is true.
	/// </summary>
	public bool game_on; //If Game started
	/// <summary>
	/// Counts warning sounds since the last Play Again. OnGUI plays the warning only while this is
	/// 0, so the message is drawn every frame but sounds once.
	/// </summary>
	public int sound_play_temp;
	public AudioClip warning;
	public AudioClip marriage;
	public AudioClip begin_sound;
	/// <summary>
	/// Anchors of the four hands. Players 1 and 3 lay out rows stepping 0.6 to the right; players 2
	/// and 4 lay out columns stepping 0.5 down. Example: player 2's card at slot 6 goes to (4, 1.8
	/// - 0.5 * 2) = (4, 0.8).
	/// </summary>
	public float pos1_x = -2.1f;
	public float pos1_y = -2;
	public float pos2_x = 4f;
	public float pos2_y = 1.8f;
	public float pos3_x = -2.1f;
	public float pos3_y = 2;
	public float pos4_x = -4f;
	public float pos4_y = 1.8f;
	/// <summary>
	/// Origin and cell size of the call box, recomputed from the screen size on every OnGUI frame
	/// while player 1 is to call.
	/// </summary>
	public int callbox_x1 = 0;
	public int callbox_y1 = 0;
	public int callbox_x2 = 0;
	public int callbox_y2 = 0;
	/// <summary>
	/// Player 1's button choice, or the last computer estimate from call_by_card; 0 means pass.
	/// </summary>
	public int call = 0; //Call
	/// <summary>
	/// The standing top call, which later calls must beat or match; check_marraige moves it by 4
	/// after the trump shows.
	/// </summary>
	public int max_call = 0; //Temp Max Call
	public int max_call_1 = 0; //Max Call of 1st Player
	public int max_call_2 = 0; //Max Call of 2nd Player
	public int max_call_3 = 0; //Max Call of 3rd Player
	public int max_call_4 = 0; //Max Call of 4th Player
	/// <summary>
	/// Suit picked by the last call_by_card, numbered 1 to 4 for c, d, h, s; it is copied to
	/// final_tram only when a computer player takes the top call.
	/// </summary>
	public int tram = 0; //Trump
	/// <summary>
	/// Uses the same 1-4 numbering and indexes the "0cdhs" string in legal_play_check, so it must
	/// lie within 0-4 there.
	/// </summary>
	public int final_tram = 0; //Trump of Top Caller
	public int top_caller = 0; //ID of Top Caller
	/// <summary>
	/// Reaches 4 when every player has passed; OnGUI then reports it and offers Play Again.
	/// </summary>
	public int pass_call = 0; //Total no of Pass
	/// <summary>
	/// True while a computer player's two-second countdown runs; OnGUI shows the thinking label
	/// meanwhile.
	/// </summary>
	public bool waiting = false; //If Caller is waiting
	/// <summary>
	/// While true, Update runs player_call every frame; the first deal sets it and the end of
	/// bidding clears it.
	/// </summary>
	public bool call_on = false;
	/// <summary>
	/// new_deal gives the first turn to this player, then advances it from 1 to 4 and back to 1, so
	/// the first turn rotates with each deal.
	/// </summary>
	public int first_player = 1; //First Player for 1st Call
	/// <summary>
	/// Counts the turns that lead to the end of bidding. player_call adds one for each pass, one
	/// when a caller finds every other player passed, and one when a passing player finds nobody
	/// left to ask; bidding ends once it is above 3.
	/// </summary>
	public int no_of_player_call = 0; //No Of Player who already call for trump
	/// <summary>
	/// Marks whose turn it is. player_call acts on a true flag, clears it and sets the next
	/// player's flag.
	/// </summary>
	public bool call_player_1;
	public bool call_player_2;
	public bool call_player_3;
	public bool call_player_4;
	/// <summary>
	/// Result shown for each player's last turn: 0 for nothing yet, 1 for passed, 2 for holding the
	/// top call.
	/// </summary>
	public int call_phase_1;
	public int call_phase_2;
	public int call_phase_3;
	public int call_phase_4;
	/// <summary>
	/// The only seat allowed to match the standing call instead of beating it. A computer in this
	/// seat takes the top call with call &gt;= max_call, and player 1's button equal to max_call
	/// stays enabled. When the holder passes, the right goes to the next seat that has not passed.
	/// </summary>
	public int stay_on_caller = 1; //First player have to call
	/// <summary>
	/// Turn state per player: 0 has not spoken, 1 has called and is still in, 2 has passed.
	/// player_call picks the next speaker from these values.
	/// </summary>
	public int player_1_wait;
	public int player_2_wait;
	public int player_3_wait;
	public int player_4_wait;
	/// <summary>
	/// Set when the player passes; a passed player's block in player_call is skipped even if its
	/// call flag is set.
	/// </summary>
	public bool player_1_pass;
	public bool player_2_pass;
	public bool player_3_pass;
	public bool player_4_pass;
	/// <summary>
	/// Set by any call button in OnGUI; player_call consumes it on a later Update and clears it.
	/// </summary>
	public bool player_1_temp; //Wait until Player_1 Finish Calling
	/// <summary>
	/// Jacks in each hand, counted by legal_play_check; four in one hand cancel the deal.
	/// </summary>
	public int jack_no_1;
	public int jack_no_2;
	public int jack_no_3;
	public int jack_no_4;
	/// <summary>
	/// Recomputed by legal_play_check, which sets it true when any player of the team holds a
	/// trump-suit card. Team 1 is players 1 and 3, team 2 is players 2 and 4.
	/// </summary>
	public bool team_1_tram = true; //If team 1 have no tram
	public bool team_2_tram = true; //If team 2 have no tram
	/// <summary>
	/// Stays true only when legal_play_check finds no card with a card_point above 0 in that hand.
	/// </summary>
	public bool player_1_no_point = true;
	public bool player_2_no_point = true;
	public bool player_3_no_point = true;
	public bool player_4_no_point = true;
	/// <summary>
	/// Dealing stage flags: first_divition is true before the first four cards each are dealt,
	/// second_divition from the end of bidding until the remaining cards are dealt.
	/// </summary>
	public bool first_divition = true;
	public bool second_divition = false;
	/// <summary>
	/// cancle_play covers four jacks in one hand or a team without trump, and cancle_play2 a hand
	/// without points; either one keeps game_on false and brings up Play Again.
	/// </summary>
	public bool cancle_play = false;
	public bool cancle_play2 = false;
	/// <summary>
	/// True until check_marraige has run once for this deal; begin_again sets it back.
	/// </summary>
	public bool check = true;
	public bool player_1_mar = false; //If 1st player gets marriage
	public bool player_2_mar = false; //If 2nd player gets marriage
	public bool player_3_mar = false; //If 3rd player gets marriage
	public bool player_4_mar = false; //If 4th player gets marriage
	public bool seven_card_point = false;
	/// <summary>
	/// Name of the card dealt to player 1 at slot 18 in the second deal; seven_tram_point_check
	/// sets this card aside.
	/// </summary>
	public string seven_card_name;
	public bool seven_play = false; //if 7 hakam calculate
	public bool player_1_double = false; //if player_1 set double
	public bool player_2_double = false; //if player_2 set double
	public bool player_3_double = false; //if player_3 set double
	public bool player_4_double = false; //if player_4 set double
	public bool re_double = false; //if player_2 or player_4 set double
	/// <summary>
	/// While true, OnGUI may show the double window; its OK clears the flag, which lets the Next
	/// Deal button appear.
	/// </summary>
	public bool double_gui = true;
	/// <summary>
	/// Scratch list of sorting orders, one per card in child order. Main allocates 32 entries, and
	/// new_deal, allingment and Shuffle index up to 31.
	/// </summary>
	public int[] cardno;

	// Use this for initialization
	public virtual void Start ()
	{
		// Each object must exist in the scene under exactly this name; if GameObject.Find returns
		// null, this line throws.
		tram_control = (Tram_control)GameObject.Find ("Tram Card").GetComponent (typeof(Tram_control));
		play = (Play)GameObject.Find ("Play Card").GetComponent (typeof(Play));
		background_change = (Background_change)GameObject.Find ("Background").GetComponent (typeof(Background_change));
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Bidding advances here, with at most one decision per player per frame.
		if (call_on == true)
			player_call ();

		// Runs once per deal after the trump is shown and play has begun, because check_marraige
		// sets check to false.
		if (tram_control.show_tram == true && check == true && game_on == true) {
			Component[] ct = gameObject.GetComponentsInChildren (typeof(Transform));
			foreach (Transform t in ct) {
				// Children with names of four or more characters are not cards and are skipped.
				if (t.gameObject.name.Length < 4) {
					// Sorting order 100 marks the seventh card set aside by
					// seven_tram_point_check. It returns to slot 18 in player 1's hand, and
					// allingment lays out all hands again.
					if (t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder == 100) {
						t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 18;
						allingment ();
						break;
					}
				}
			}
			// Runs even when no card was set aside.
			check_marraige ();
		}

		// While the marriage window holds timeScale at 0, this countdown does not run.
		if (Time.timeScale != 0 && play.play_again == false && play.no_of_play > 3) {
			seconds_2 -= 1 * Time.deltaTime;
			if (seconds_2 <= 0) {
				seconds_2 = 2.0f;
				play.play_again = true;
				play.get_it = true;
			}
		}
	}

	public virtual void check_marraige ()
	{
		// Sorting orders of the trump king and queen; each stays -1 while not found.
		string tram_suit = null;
		int order;
		int king_id = -1;
		int queen_id = -1;

		// final_tram 1..4 maps to the suit prefix c, d, h, s. With any other value tram_suit stays
		// null and the names searched become "k" and "q".
		if (final_tram == 1)
			tram_suit = "c";
		else if (final_tram == 2)
			tram_suit = "d";
		else if (final_tram == 3)
			tram_suit = "h";
		else if (final_tram == 4)
			tram_suit = "s";

		Component[] ct = gameObject.GetComponentsInChildren (typeof(Transform));
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				// A card name is the suit letter followed by the rank letter, so with final_tram 3
				// the king searched for is "hk".
				if (t.gameObject.name == tram_suit + "k")
					king_id = order;
				else if (t.gameObject.name == tram_suit + "q")
					queen_id = order;
			}
		}
		// Both cards must sit in one player's slots, in either the first or the second four:
		// player 1 owns 0-3 and 16-19, player 2 owns 4-7 and 20-23, player 3 owns 8-11 and 24-27,
		// player 4 owns 12-15 and 28-31. Example: queen at 2 and king at 17 flag player 1.
		if (queen_id != -1 && king_id != -1) {
			if (((queen_id >= 0 && queen_id < 4) || (queen_id >= 16 && queen_id < 20))
				&& ((king_id >= 0 && king_id < 4) || (king_id >= 16 && king_id < 20))) {
				player_1_mar = true;
			} else if (((queen_id >= 4 && queen_id < 8) || (queen_id >= 20 && queen_id < 24))
				&& ((king_id >= 4 && king_id < 8) || (king_id >= 20 && king_id < 24))) {
				player_2_mar = true;
			} else if (((queen_id >= 8 && queen_id < 12) || (queen_id >= 24 && queen_id < 28))
				&& ((king_id >= 8 && king_id < 12) || (king_id >= 24 && king_id < 28))) {
				player_3_mar = true;
			} else if (((queen_id >= 12 && queen_id < 16) || (queen_id >= 28 && queen_id < 32))
				&& ((king_id >= 12 && king_id < 16) || (king_id >= 28 && king_id < 32))) {
				player_4_mar = true;
			}
		}

		// A marriage in the top caller's team lowers the call by 4, to no less than 16; in the
		// other team it raises the call by 4, to no more than 28. Example: top caller 1 at 18 and
		// a marriage for player 3 give 14, which is raised to 16.
		if (player_1_mar == true || player_3_mar == true) {
			if (top_caller == 1 || top_caller == 3) {
				max_call -= 4;
				if (max_call < 16) {
					max_call = 16;
				}
			} else if (top_caller == 2 || top_caller == 4) {
				max_call += 4;
				if (max_call > 28) {
					max_call = 28;
				}
			}
			audio.clip = marriage;
			audio.Play ();
			audio.loop = false;
		} else if (player_2_mar == true || player_4_mar == true) {
			if (top_caller == 2 || top_caller == 4) {
				max_call -= 4;
				if (max_call < 16) {
					max_call = 16;
				}
			} else if (top_caller == 1 || top_caller == 3) {
				max_call += 4;
				if (max_call > 28) {
					max_call = 28;
				}
			}
			audio.clip = marriage;
			audio.Play ();
			audio.loop = false;
		}
		// Stops a second run for this deal; OnGUI shows the marriage window only once this is
		// false.
		check = false;
		// Freezes game time until the ok button in DoMyWindow sets it back to 1.
		if (player_1_mar == true || player_2_mar == true || player_3_mar == true || player_4_mar == true)
			Time.timeScale = 0;
	}

	//Setting cards in particular position and calculate trumps
	public virtual void new_deal ()
	{
		// Snapshot of each card's sorting order in child order. Every later pass pairs the n-th
		// card with cardno[n], so the child order must not change during this call.
		Component[] ct = gameObject.GetComponentsInChildren (typeof(Transform));
		int card_index = -1;
		int hand_index = 0;
		int order;
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				card_index++;
				cardno [card_index] = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
			}
		}
		// First deal: after begin_again the orders are 0-31, so shuffling them gives each card a
		// random slot. Slots 0-15 are placed in the four hands, and 16-31 stay in the stack.
		if (first_divition == true) {
			Shuffle (cardno);
			card_index = -1;
			foreach (Transform t in ct) {
				if (t.gameObject.name.Length < 4) {
					card_index++;
					t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = cardno [card_index];
					// Player 1's cards are renumbered 0-3 in child order, so the row follows that
					// order; the other hands keep their shuffled slot and take their position from
					// it.
					if (cardno [card_index] >= 0 && cardno [card_index] < 4) {
						t.gameObject.transform.position = new Vector3 (pos1_x + 0.6f * hand_index, pos1_y, 0);
						t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index;
						hand_index++;
					} else if (cardno [card_index] >= 4 && cardno [card_index] < 8) {
						t.gameObject.transform.position = new Vector3 (pos2_x, pos2_y - 0.5f * (cardno [card_index] - 4), 0);
					} else if (cardno [card_index] >= 8 && cardno [card_index] < 12) {
						t.gameObject.transform.position = new Vector3 (pos3_x + 0.6f * (cardno [card_index] - 8), pos3_y, 0);
					} else if (cardno [card_index] >= 12 && cardno [card_index] < 16) {
						t.gameObject.transform.position = new Vector3 (pos4_x, pos4_y - 0.5f * (cardno [card_index] - 12), 0);
					}
					
				}
			}
			first_divition = false;
			// Opens bidding with first_player, then rotates first_player for the next deal.
			if (first_player == 1) {
				call_player_1 = true;
			} else if (first_player == 2) {
				call_player_2 = true;
			} else if (first_player == 3) {
				call_player_3 = true;
			} else if (first_player == 4) {
				call_player_4 = true;
			}
			first_player += 1;
			if (first_player > 4) {
				first_player = 1;
			}
			call_on = true;
		}
		// Second deal, after bidding has ended: it first lays out slots 16-31 next to each hand's
		// first four, then regroups each hand in four passes.
		if (second_divition == true) {
			card_index = -1;
			// Player 1's second four start at row position 4. Other hands take the position from
			// the slot; for example, slot 20 minus 16 puts the card at position 4 in player 2's
			// column.
			hand_index = 4;
			foreach (Transform t in ct) {
				if (t.gameObject.name.Length < 4) {
					card_index++;
					if (t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder > 15) {
						if (cardno [card_index] >= 16 && cardno [card_index] < 20) {
							t.gameObject.transform.position = new Vector3 (pos1_x + 0.6f * hand_index, pos1_y, 0);
							hand_index += 1;
							// The card at slot 18, player 1's seventh card, is remembered here for
							// the seven-card trump.
							if (t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder == 18)
								seven_card_name = t.gameObject.name;
						} else if (cardno [card_index] >= 20 && cardno [card_index] < 24) {
							t.gameObject.transform.position = new Vector3 (pos2_x, pos2_y - 0.5f * (cardno [card_index] - 16), 0);
						} else if (cardno [card_index] >= 24 && cardno [card_index] < 28) {
							t.gameObject.transform.position = new Vector3 (pos3_x + 0.6f * (cardno [card_index] - 20), pos3_y, 0);
						} else if (cardno [card_index] >= 28 && cardno [card_index] < 32) {
							t.gameObject.transform.position = new Vector3 (pos4_x, pos4_y - 0.5f * (cardno [card_index] - 24), 0);
						}
					}
				}
			}
			// Regroups player 1. Each card whose snapshot slot is 0-3 or 16-19 takes the next row
			// position in child order; the first four get slots 0-3, the rest hand_index + 12, so
			// positions 4-7 become slots 16-19.
			card_index = -1;
			hand_index = 0;
			foreach (Transform t in ct) {
				if (t.gameObject.name.Length < 4) {
					card_index++;
					if (t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder > 15 || t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder < 4) {
						if (cardno [card_index] >= 16 && cardno [card_index] < 20 || cardno [card_index] < 4) {
							t.gameObject.transform.position = new Vector3 (pos1_x + 0.6f * hand_index, pos1_y, 0);
							if (hand_index < 4)
								t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index;
							else
								t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 12;
							hand_index += 1;
						}
					}
				}
			}
			// Same regrouping for player 2, with slots 4-7 and 20-23: position 5 gets slot 5 + 16
			// = 21. The current-order test admits only cards below 8 or above 19.
			card_index = -1;
			hand_index = 0;
			foreach (Transform t in ct) {
				if (t.gameObject.name.Length < 4) {
					order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
					card_index++;
					if (order > 19 || order < 8) {
						if (cardno [card_index] >= 20 && cardno [card_index] < 24 || (cardno [card_index] < 8 && cardno [card_index] >= 4)) {
							t.gameObject.transform.position = new Vector3 (pos2_x, pos2_y - 0.5f * hand_index, 0);
							if (hand_index < 4)
								t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 4;
							else
								t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 16;
							hand_index += 1;
						}
					}
				}
			}
			// Same regrouping for player 3, with slots 8-11 and 24-27; position 4 gets slot 24.
			card_index = -1;
			hand_index = 0;
			foreach (Transform t in ct) {
				if (t.gameObject.name.Length < 4) {
					order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
					card_index++;
					if (order > 23 || order < 12) {
						if (cardno [card_index] >= 24 && cardno [card_index] < 28 || (cardno [card_index] < 12 && cardno [card_index] >= 8)) {
							t.gameObject.transform.position = new Vector3 (pos3_x + 0.6f * hand_index, pos3_y, 0);
							if (hand_index < 4)
								t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 8;
							else
								t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 20;
							hand_index += 1;
						}
					}
				}
			}
			// Same regrouping for player 4, with slots 12-15 and 28-31; position 7 gets slot 31.
			card_index = -1;
			hand_index = 0;
			foreach (Transform t in ct) {
				if (t.gameObject.name.Length < 4) {
					order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
					card_index++;
					if (order > 27 || order < 16) {
						if (cardno [card_index] >= 28 && cardno [card_index] < 32 || (cardno [card_index] < 16 && cardno [card_index] >= 12)) {
							t.gameObject.transform.position = new Vector3 (pos4_x, pos4_y - 0.5f * hand_index, 0);
							if (hand_index < 4)
								t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 12;
							else
								t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 24;
							hand_index += 1;
						}
					}
				}
			}

			second_divition = false;
			// Clears the call results shown during bidding.
			call_phase_1 = call_phase_2 = call_phase_3 = call_phase_4 = 0;
			// With the seven-card trump, the card is set aside and the seven-card window in OnGUI
			// lets play start. Otherwise the hands are checked, and play starts at once when no
			// cancel flag is raised.
			if (tram_control.seven_tram == true) {
				seven_tram_point_check ();
				seven_play = true;
			}

			if (tram_control.seven_tram == false) {
				legal_play_check ();
				if (cancle_play == false && cancle_play2 == false)
					game_on = true;
			}
		}
	}

	/// <summary>
	/// Repeats new_deal's four regrouping passes on the current orders, so each hand is laid out
	/// again in child order after the set-aside card returns to slot 18.
	/// </summary>
	public virtual void allingment ()
	{
		Component[] ct = gameObject.GetComponentsInChildren (typeof(Transform));
		int card_index = -1;
		int hand_index = 0;
		int order;
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				card_index++;
				// Here the snapshot equals the current orders, unlike in new_deal.
				cardno [card_index] = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
			}
		}
		
		card_index = -1;
		hand_index = 0;
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				card_index++;
				if (t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder > 15 || t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder < 4) {
					if (cardno [card_index] >= 16 && cardno [card_index] < 20 || cardno [card_index] < 4) {
						t.gameObject.transform.position = new Vector3 (pos1_x + 0.6f * hand_index, pos1_y, 0);
						if (hand_index < 4)
							t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index;
						else
							t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 12;
						hand_index += 1;
					}
				}
			}
		}
		card_index = -1;
		hand_index = 0;
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				card_index++;
				if (order > 19 || order < 8) {
					if (cardno [card_index] >= 20 && cardno [card_index] < 24 || (cardno [card_index] < 8 && cardno [card_index] >= 4)) {
						t.gameObject.transform.position = new Vector3 (pos2_x, pos2_y - 0.5f * hand_index, 0);
						if (hand_index < 4)
							t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 4;
						else
							t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 16;
						hand_index += 1;
					}
				}
			}
		}
		card_index = -1;
		hand_index = 0;
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				card_index++;
				if (order > 23 || order < 12) {
					if (cardno [card_index] >= 24 && cardno [card_index] < 28 || (cardno [card_index] < 12 && cardno [card_index] >= 8)) {
						t.gameObject.transform.position = new Vector3 (pos3_x + 0.6f * hand_index, pos3_y, 0);
						if (hand_index < 4)
							t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 8;
						else
							t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 20;
						hand_index += 1;
					}
				}
			}
		}
		card_index = -1;
		hand_index = 0;
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				card_index++;
				// Unlike the other passes, this one excludes orders above 31, so a card still at
				// 100 stays out of player 4's column.
				if (order > 27 && order < 32 || order < 16) {
					if (cardno [card_index] >= 28 && cardno [card_index] < 32 || (cardno [card_index] < 16 && cardno [card_index] >= 12)) {
						t.gameObject.transform.position = new Vector3 (pos4_x, pos4_y - 0.5f * hand_index, 0);
						if (hand_index < 4)
							t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 12;
						else
							t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = hand_index + 24;
						hand_index += 1;
					}
				}
			}
		}
	}

	public virtual void begin_again ()
	{
		audio.clip = begin_sound;
		audio.Play ();
		audio.loop = false;
		int card_index = -1;
		// All cards return to one stack at (0.56, 0) with orders 0-31 in child order; new_deal's
		// Shuffle relies on this full set of distinct slots.
		Component[] ct = gameObject.GetComponentsInChildren (typeof(Transform));
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				card_index++;
				t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = card_index;
				t.gameObject.transform.position = new Vector3 (0.56f, 0, 0);
			}
		}
		first_divition = true;
		second_divition = false;
		call = 0;
		max_call = 0;
		max_call_1 = 0;
		max_call_2 = 0;
		max_call_3 = 0;
		max_call_4 = 0;
		tram = 0;
		final_tram = 0;
		top_caller = 0;
		pass_call = 0;
		call_phase_1 = call_phase_2 = call_phase_3 = call_phase_4 = 0;
		team_1_tram = true;
		team_2_tram = true;
		cancle_play = false;
		cancle_play2 = false;
		player_1_no_point = true;
		player_2_no_point = true;
		player_3_no_point = true;
		player_4_no_point = true;
		jack_no_1 = jack_no_2 = jack_no_3 = jack_no_4 = 0;
		play.team_1_point = 0;
		play.team_2_point = 0;
		check = true;
		player_1_mar = false;
		player_2_mar = false;
		player_3_mar = false;
		player_4_mar = false;
		tram_control.seven_tram = false;
		seven_card_point = false;
		seven_play = false;
		player_1_double = false;
		player_2_double = false;
		player_3_double = false;
		player_4_double = false;
		re_double = false;
		double_gui = true;
		player_1_wait = 0;
		player_2_wait = 0;
		player_3_wait = 0;
		player_4_wait = 0;
		player_1_pass = false;
		player_2_pass = false;
		player_3_pass = false;
		player_4_pass = false;
		player_1_temp = false;
		// The last new_deal already advanced first_player, so the next deal's first caller also
		// starts with the right to match.
		stay_on_caller = first_player;
	}

	public virtual void Shuffle (int[] deck)
	{
		// Swaps each of the first 32 entries with one picked from all 32, since Random.Range with
		// int arguments excludes the upper bound. The result is a reordering of the input, and the
		// deck must hold at least 32 entries.
		for (int i = 0; i < 32; i++) {
			int temp = deck [i];
			int randomIndex = Random.Range (0, 32);
			deck [i] = deck [randomIndex];
			deck [randomIndex] = temp;
		}
	}

	//Function for the calling of each player
	public virtual void player_call ()
	{
		// Player 1's turn runs only after a button press has set player_1_temp, so it waits on the
		// GUI instead of a timer.
		if (call_player_1 == true && !player_1_pass && player_1_temp == true) {
			call_phase_1 = 1;
			// The seat holding stay_on_caller may match the standing call; any other seat must
			// beat it. Player 1 takes the top call at the button value chosen. Example: max_call
			// 18, stay_on_caller 1 and button 18 make player 1 top caller at 18.
			if (stay_on_caller == 1 && call >= max_call && call > 15) {
				max_call = call;
				max_call_1 = call;
				top_caller = 1;
				call_phase_1 = 2;
				tram_control.temp = true;
			} else if (call > max_call && call > 15) {
				max_call = call;
				max_call_1 = call;
				top_caller = 1;
				call_phase_1 = 2;
				tram_control.temp = true;
			} 
			// Phase 1 means passed: either a 0 or a call that did not qualify.
			if (call_phase_1 == 1) {
				// Hands the right to match to the next seat, 2 then 3, that has not passed.
				if (stay_on_caller == 1) {
					if (player_2_pass == false) {
						stay_on_caller = 2;
					} else if (player_3_pass == false) {
						stay_on_caller = 3;
					} 
				}
				pass_call += 1;
				player_1_pass = true;
				player_1_wait = 2;
				no_of_player_call += 1;
				// The next speaker is the first of players 2-4 who has not spoken; if none is
				// left, the extra count moves bidding closer to its end.
				if (player_2_wait == 0) {
					call_player_2 = true;
				} else if (player_3_wait == 0) {
					call_player_3 = true;
				} else if (player_4_wait == 0) {
					call_player_4 = true;
				} else {
					no_of_player_call += 1;
				}
			} else {
				// Still in: the turn goes first to a player who has called before, then to one who
				// has not spoken. When all three others have passed, the count that ends bidding
				// goes up.
				player_1_wait = 1;
				if (player_2_pass == true && player_3_pass == true && player_4_pass == true) {
					no_of_player_call += 1;
				}
				if (player_2_wait == 1) {
					call_player_2 = true;
				} else if (player_3_wait == 1) {
					call_player_3 = true;
				} else if (player_4_wait == 1) {
					call_player_4 = true;
				} else if (player_2_wait == 0) {
					call_player_2 = true;
				} else if (player_3_wait == 0) {
					call_player_3 = true;
				} else if (player_4_wait == 0) {
					call_player_4 = true;
				} 
			}
			call_player_1 = false;
			player_1_temp = false;
		}
		
		if (call_player_2 == true && !player_2_pass) {
			// Runs the shared two-second countdown; the decision below happens on the frame it
			// expires.
			seconds -= 1 * Time.deltaTime;
			waiting = true;
			if (seconds <= 0) {
				seconds = 2.0f;
				waiting = false;
				// Player 2's first four cards sit at slots 4-7; call_by_card sets call and tram.
				call_by_card (4);
				call_phase_2 = 1;
				// A computer player bids one above the standing call, never its full estimate, and
				// only when its estimate beats that call; as holder of stay_on_caller it matches
				// instead. Example: max_call 0 and an estimate of 20 give 15 + 1 = 16; a later
				// estimate of 18 against 16 gives 17. These branches are the only places tram is
				// copied to final_tram.
				if (stay_on_caller == 2 && call >= max_call && call > 15) {
					if (max_call < 16)
						max_call = 16;
					max_call_2 = max_call;
					top_caller = 2;
					final_tram = tram;
					call_phase_2 = 2;
				} else if (call > max_call && call > 15) {
					if (no_of_player_call == 3) {
						if (max_call < 16)
							max_call = 15;
						max_call += 1;
						max_call_2 = max_call;
						top_caller = 2;
						final_tram = tram;
						call_phase_2 = 2;
					} else {
						if (max_call < 16)
							max_call = 15;
						max_call += 1;
						max_call_2 = max_call;
						top_caller = 2;
						final_tram = tram;
						call_phase_2 = 2;
					} 
				} 
				// Passing mirrors player 1's turn with the seats shifted: the right to match moves
				// to 3 or 4, and the next speaker is searched in the order 3, 4, 1.
				if (call_phase_2 == 1) {
					if (stay_on_caller == 2) {
						if (player_3_pass == false) {
							stay_on_caller = 3;
						} else if (player_4_pass == false) {
							stay_on_caller = 4;
						} 
					}
					pass_call += 1;
					player_2_pass = true;
					player_2_wait = 2;
					no_of_player_call += 1;
					if (player_3_wait == 0) {
						call_player_3 = true;
					} else if (player_4_wait == 0) {
						call_player_4 = true;
					} else if (player_1_wait == 0) {
						call_player_1 = true;
					} else {
						no_of_player_call += 1;
					}
				} else {
					player_2_wait = 1;
					if (player_1_pass == true && player_3_pass == true && player_4_pass == true) {
						no_of_player_call += 1;
					}
					if (player_1_wait == 1) {
						call_player_1 = true;
					} else if (player_3_wait == 1) {
						call_player_3 = true;
					} else if (player_4_wait == 1) {
						call_player_4 = true;
					} else if (player_3_wait == 0) {
						call_player_3 = true;
					} else if (player_4_wait == 0) {
						call_player_4 = true;
					} else if (player_1_wait == 0) {
						call_player_1 = true;
					} 
				}
				call_player_2 = false;
			}
		}
		
		if (call_player_3 == true && !player_3_pass) {
			seconds -= 1 * Time.deltaTime;
			waiting = true;
			if (seconds <= 0) {
				seconds = 2.0f;
				waiting = false;
				call_by_card (8);
				call_phase_3 = 1;
				// Player 3 can take the top call only while player 1's recorded call is below 18;
				// otherwise it passes.
				if (stay_on_caller == 3 && call >= max_call && call > 15 && max_call_1 < 18) {
					if (max_call < 16)
						max_call = 16;
					max_call_3 = max_call;
					top_caller = 3;
					final_tram = tram;
					call_phase_3 = 2;
				} else if (call > max_call && call > 15 && max_call_1 < 18) {
					if (no_of_player_call == 3) {
						if (max_call < 16)
							max_call = 15;
						max_call += 1;
						max_call_3 = max_call;
						top_caller = 3;
						final_tram = tram;
						call_phase_3 = 2;
					} else {
						if (max_call < 16)
							max_call = 15;
						max_call += 1;
						max_call_3 = max_call;
						top_caller = 3;
						final_tram = tram;
						call_phase_3 = 2;
					} 
				} 
				if (call_phase_3 == 1) {
					if (stay_on_caller == 3) {
						if (player_4_pass == false) {
							stay_on_caller = 4;
						} else if (player_1_pass == false) {
							stay_on_caller = 1;
						} 
					}
					pass_call += 1;
					player_3_pass = true;
					player_3_wait = 2;
					no_of_player_call += 1;
					if (player_4_wait == 0) {
						call_player_4 = true;
					} else if (player_1_wait == 0) {
						call_player_1 = true;
					} else if (player_2_wait == 0) {
						call_player_2 = true;
					} else {
						no_of_player_call += 1;
					}
				} else {
					player_3_wait = 1;
					if (player_1_pass == true && player_2_pass == true && player_4_pass == true) {
						no_of_player_call += 1;
					}
					if (player_1_wait == 1) {
						call_player_1 = true;
					} else if (player_2_wait == 1) {
						call_player_2 = true;
					} else if (player_4_wait == 1) {
						call_player_4 = true;
					} else if (player_4_wait == 0) {
						call_player_4 = true;
					} else if (player_1_wait == 0) {
						call_player_1 = true;
					} else if (player_2_wait == 0) {
						call_player_2 = true;
					} 
				}
				call_player_3 = false;
			}
		}
		if (call_player_4 == true && !player_4_pass) {
			seconds -= 1 * Time.deltaTime;
			waiting = true;
			if (seconds <= 0) {
				seconds = 2.0f;
				waiting = false;
				call_by_card (12);
				call_phase_4 = 1;
				if (stay_on_caller == 4 && call >= max_call && call > 15) {
					if (max_call < 16)
						max_call = 16;
					max_call_4 = max_call;
					top_caller = 4;
					final_tram = tram;
					call_phase_4 = 2;
				} else if (call > max_call && call > 15) {
					if (no_of_player_call == 3) {
						if (max_call < 16)
							max_call = 15;
						max_call += 1;
						max_call_4 = max_call;
						top_caller = 4;
						final_tram = tram;
						call_phase_4 = 2;
					} else {
						if (max_call < 16)
							max_call = 15;
						max_call += 1;
						max_call_4 = max_call;
						top_caller = 4;
						final_tram = tram;
						call_phase_4 = 2;
					} 
				} 
				if (call_phase_4 == 1) {
					if (stay_on_caller == 4) {
						if (player_1_pass == false) {
							stay_on_caller = 1;
						} else if (player_2_pass == false) {
							stay_on_caller = 2;
						} 
					}
					pass_call += 1;
					player_4_pass = true;
					player_4_wait = 2;
					no_of_player_call += 1;
					if (player_1_wait == 0) {
						call_player_1 = true;
					} else if (player_2_wait == 0) {
						call_player_2 = true;
					} else if (player_3_wait == 0) {
						call_player_3 = true;
					} else {
						no_of_player_call += 1;
					}
				} else {
					player_4_wait = 1;
					if (player_1_pass == true && player_2_pass == true && player_3_pass == true) {
						no_of_player_call += 1;
					}
					// Player 4 looks for a player still in, in the order 1, 3, 2, before turning
					// to players who have not spoken.
					if (player_1_wait == 1) {
						call_player_1 = true;
					} else if (player_3_wait == 1) {
						call_player_3 = true;
					} else if (player_2_wait == 1) {
						call_player_2 = true;
					} else if (player_1_wait == 0) {
						call_player_1 = true;
					} else if (player_2_wait == 0) {
						call_player_2 = true;
					} else if (player_3_wait == 0) {
						call_player_3 = true;
					}
				}
				call_player_4 = false;
			}
		}
		// Bidding ends once the count is above 3; from here, OnGUI's double window and Next Deal
		// button take over.
		if (no_of_player_call > 3) {
			second_divition = true;
			call_on = false;
			no_of_player_call = 0;
			call_player_1 = call_player_2 = call_player_3 = call_player_4 = false;
			// The opposing computer players may double. Against team 1, player 2 may double, and
			// player 4 only if player 2 did not; against team 2, player 3 may double. set_double
			// overwrites call and tram, but final_tram keeps the winning suit.
			if (top_caller == 1 || top_caller == 3) {
				set_double (2);
				if (player_2_double == false) {
					set_double (4);
				} 
			}
			if (top_caller == 2 || top_caller == 4) {
				set_double (3);
			}
		}
	}

	//Function for a computer player's call from its four cards at sorting orders first_slot..first_slot+3
	public virtual void call_by_card (int first_slot)
	{
		// Indexed by suit 1-4 from "cdhs"; slot 0 collects any card whose first letter is not one
		// of those.
		int[] suit_cards = new int[5];
		int[] suit_points = new int[5];
		int points = 0;
		Component[] ct = gameObject.GetComponentsInChildren (typeof(Transform));
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				int order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				if (order >= first_slot && order < first_slot + 4) {
					int suit = "cdhs".IndexOf (t.gameObject.name [0]) + 1;
					suit_cards [suit] += 1;
					suit_points [suit] += play.card_point (t.gameObject.name);
					points += play.card_point (t.gameObject.name);
				}
			}
		}
		// The trump is the suit with most cards, and on a tie the one with more points: 1 club,
		// 2 diamond, 3 heart, 4 spade.
		tram = 1;
		// When both count and points tie, the lower suit number stays, because only a strict
		// improvement replaces tram. Example: two clubs worth 3 and two hearts worth 4 pick hearts
		// (3).
		for (int suit = 2; suit <= 4; suit++) {
			if (suit_cards [suit] > suit_cards [tram] || (suit_cards [suit] == suit_cards [tram] && suit_points [suit] > suit_points [tram]))
				tram = suit;
		}
		// The call goes up to 13 plus the hand's points plus the cards of the trump suit, at most
		// 28. Below 16, or with no point card, it passes with 0.
		call = 13 + points + suit_cards [tram];
		if (points == 0 || call < 16)
			call = 0;
		if (call > 28)
			call = 28;
	}

	//Function for a computer player to double when its own call would reach the top call
	public virtual void set_double (int player)
	{
		// Seat n's first four cards start at slot 4 * (n - 1), so player 2 reads slots 4-7. This
		// call replaces call and tram.
		call_by_card (4 * (player - 1));
		// Doubles when the seat's own estimate reaches the top call. Player 1 is not handled here;
		// its double comes from DoMyWindow3.
		if (call >= max_call) {
			if (player == 2)
				player_2_double = true;
			else if (player == 3)
				player_3_double = true;
			else if (player == 4)
				player_4_double = true;
		}
	}

	//Function to check the dealt hands: four jacks in a hand or a team without trump cancel the
	//deal through cancle_play, a hand without J, 9, A or 10 through cancle_play2
	public virtual void legal_play_check ()
	{
		// final_tram must lie within 0-4 or the index throws; values 1-4 pick c, d, h, s.
		char tram_suit = "0cdhs" [final_tram];
		jack_no_1 = jack_no_2 = jack_no_3 = jack_no_4 = 0;
		// Both team flags start false and the point flags true, so each is decided only by the
		// cards found.
		team_1_tram = false;
		team_2_tram = false;
		player_1_no_point = player_2_no_point = player_3_no_point = player_4_no_point = true;
		Component[] ct = gameObject.GetComponentsInChildren (typeof(Transform));
		foreach (Transform t in ct) {
			if (t.gameObject.name.Length < 4) {
				// Example: slot 21 gives 21 % 16 = 5 and 5 / 4 = 1, so player 2; slot 100 would
				// give player 2 without the special case.
				int order = t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				// Slots 0-3 and 16-19 are player 1's, and so on; the seven card set aside at 100
				// is player 1's too.
				int player = order == 100 ? 1 : order % 16 / 4 + 1;
				// A second letter j marks a jack; a card_point above 0 marks a point card.
				bool jack = t.gameObject.name [1] == 'j';
				bool point = play.card_point (t.gameObject.name) > 0;
				if (t.gameObject.name [0] == tram_suit) {
					if (player == 1 || player == 3)
						team_1_tram = true;
					else
						team_2_tram = true;
				}
				if (player == 1) {
					if (jack)
						jack_no_1 += 1;
					if (point)
						player_1_no_point = false;
				} else if (player == 2) {
					if (jack)
						jack_no_2 += 1;
					if (point)
						player_2_no_point = false;
				} else if (player == 3) {
					if (jack)
						jack_no_3 += 1;
					if (point)
						player_3_no_point = false;
				} else if (player == 4) {
					if (jack)
						jack_no_4 += 1;
					if (point)
						player_4_no_point = false;
				}
			}
		}
		// Jacks and trump decide cancle_play, points decide cancle_play2; OnGUI reports the first
		// failing seat for each.
		cancle_play = jack_no_1 > 3 || jack_no_2 > 3 || jack_no_3 > 3 || jack_no_4 > 3 || team_1_tram == false || team_2_tram == false;
		cancle_play2 = player_1_no_point || player_2_no_point || player_3_no_point || player_4_no_point;
	}

	//Function for the 7'th card trump: the card dealt at slot 18 names the trump and is set aside
	//at order 100 until the trump shows
	public virtual void seven_tram_point_check ()
	{
		// If no card has seven_card_name, final_tram keeps its value from bidding.
		Component[] ct = gameObject.GetComponentsInChildren (typeof(Transform));
		foreach (Transform t in ct) {
			if (t.gameObject.name == seven_card_name) {
				// Order 100 lies outside every seat's slot ranges; Update returns the card to slot
				// 18 once the trump is shown.
				t.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 100;
				final_tram = "cdhs".IndexOf (seven_card_name [0]) + 1;
			}
		}
		// Shows the chosen suit's sprite on the trump card.
		if (final_tram == 1)
			tram_control.tram_sprite = tram_control.sprite_club;
		else if (final_tram == 2)
			tram_control.tram_sprite = tram_control.sprite_diamond;
		else if (final_tram == 3)
			tram_control.tram_sprite = tram_control.sprite_heart;
		else if (final_tram == 4)
			tram_control.tram_sprite = tram_control.sprite_spade;
		// The checks run with the card at 100, which legal_play_check still counts in player 1's
		// hand.
		legal_play_check ();
	}

	//Function to play warning sound
	public virtual void sound ()
	{
		audio.clip = warning;
		audio.Play ();
		audio.loop = false;
		sound_play_temp++;
	}

	//GUI Function
	public virtual void OnGUI ()
	{
		GUI.skin = Menuskin;
		// Font sizes scale with screen width through integer division; at 1365 pixels wide this
		// gives 7 * 1365 / 273 = 35.
		GUI.skin.label.fontSize = (7 * Screen.width / 273);
		GUI.Label (new Rect (Screen.width * 0.33f, Screen.height / 3, Screen.width / 12, Screen.height / 15), "Trump");
		GUI.skin.label.fontSize = (5 * Screen.width / 273);
		GUI.Label (new Rect (Screen.width * 0.181f, Screen.height * 0.25f, Screen.width / 8, Screen.height / 15), "Opponent's");
		GUI.Label (new Rect (Screen.width * 0.69f, Screen.height * 0.68f, Screen.width / 8, Screen.height / 15), "Your Team's");

		// Call box: a 5-by-4 grid of cells width/13 wide and 10 * height/73 high. The title takes
		// the top row, 16-20 the second, 21-25 the third, and 26-28 plus a double-width Pass the
		// last.
		if (call_player_1 == true) {
			callbox_x1 = 4 * Screen.width / 13;
			callbox_y1 = 16 * Screen.height / 73;
			callbox_x2 = Screen.width / 13;
			callbox_y2 = 10 * Screen.height / 73;
			GUI.skin = Menuskin;
			GUI.skin.box.fontSize = (16 * Screen.width / 273);
			GUI.skin.button.fontSize = (10 * Screen.width / 273);
			GUI.Box (new Rect (callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2 * 4), "Call");
			// Each button is enabled while its value beats the standing call, or equals it when
			// player 1 holds the right to match. Example: max_call 18 with stay_on_caller 1 leaves
			// 18-28 enabled; with another holder, only 19-28.
			if (max_call < 16)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 16)
				GUI.enabled = true;
			// A press only records the value; player_call applies it on a later Update.
			if (GUI.Button (new Rect (callbox_x1, (callbox_y1 + callbox_y2), callbox_x2, callbox_y2), "16")) {
				call = 16;
				player_1_temp = true;
			}

			if (max_call < 17)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 17)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + callbox_x2, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "17")) {
				call = 17;
				player_1_temp = true;
			}

			if (max_call < 18)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 18)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + 2 * callbox_x2, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "18")) {
				call = 18;
				player_1_temp = true;
			}

			if (max_call < 19)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 19)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + 3 * callbox_x2, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "19")) {
				call = 19;
				player_1_temp = true;
			}

			if (max_call < 20)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 20)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + 4 * callbox_x2, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "20")) {
				call = 20;
				player_1_temp = true;
			}

			if (max_call < 21)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 21)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "21")) {
				call = 21;
				player_1_temp = true;
			}

			if (max_call < 22)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 22)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + callbox_x2, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "22")) {
				call = 22;
				player_1_temp = true;
			} 

			if (max_call < 23)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 23)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + 2 * callbox_x2, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "23")) {
				call = 23;
				player_1_temp = true;
			}

			if (max_call < 24)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 24)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + 3 * callbox_x2, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "24")) {
				call = 24;
				player_1_temp = true;
			}

			if (max_call < 25)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 25)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + 4 * callbox_x2, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "25")) {
				call = 25;
				player_1_temp = true;
			}
			if (max_call < 26)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 26)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1, callbox_y1 + 3 * callbox_y2, callbox_x2, callbox_y2), "26")) {
				call = 26;
				player_1_temp = true;
			}

			if (max_call < 27)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 27)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + callbox_x2, callbox_y1 + 3 * callbox_y2, callbox_x2, callbox_y2), "27")) {
				call = 27;
				player_1_temp = true;
			}

			if (max_call < 28)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			if (stay_on_caller == 1 && max_call == 28)
				GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + 2 * callbox_x2, callbox_y1 + 3 * callbox_y2, callbox_x2, callbox_y2), "28")) {
				call = 28;
				player_1_temp = true;
			}
			// Pass is always enabled, and this also restores GUI.enabled for everything drawn
			// after the box.
			GUI.enabled = true;
			if (GUI.Button (new Rect (callbox_x1 + 3 * callbox_x2, callbox_y1 + 3 * callbox_y2, 2 * callbox_x2, callbox_y2), "Pass")) {
				call = 0;
				player_1_temp = true;
			}
		}

		// The thinking label names the computer player whose countdown is running.
		if (waiting == true) {
			GUI.skin = Menuskin;
			GUI.skin.label.fontSize = (8 * Screen.width / 273);
			if (call_player_2 == true)
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_2_name + " is thinking");
			if (call_player_3 == true)
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_3_name + " is thinking");

			if (call_player_4 == true)
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_4_name + " is thinking");
		}
		GUI.skin = Menuskin;
		GUI.skin.label.fontSize = (8 * Screen.width / 273);
		// Each seat's last result: Pass for phase 1, the seat's recorded top call for phase 2.
		if (call_phase_1 == 1)
			GUI.Label (new Rect (0.5f * Screen.width, 3 * Screen.height / 4, Screen.width / 5, Screen.height / 7), "Pass");
		if (call_phase_1 == 2)
			GUI.Label (new Rect (0.5f * Screen.width, 3 * Screen.height / 4, Screen.width / 5, Screen.height / 7), "" + max_call_1);
		if (call_phase_2 == 1)
			GUI.Label (new Rect (7.8f * Screen.width / 10, 0.6f * Screen.height, Screen.width / 5, Screen.height / 7), "Pass");
		if (call_phase_2 == 2)
			GUI.Label (new Rect (7.8f * Screen.width / 10, 0.6f * Screen.height, Screen.width / 5, Screen.height / 7), "" + max_call_2);
		if (call_phase_3 == 1)
			GUI.Label (new Rect (5 * Screen.width / 10, Screen.height / 10, Screen.width / 5, Screen.height / 7), "Pass");
		if (call_phase_3 == 2)
			GUI.Label (new Rect (5 * Screen.width / 10, Screen.height / 10, Screen.width / 5, Screen.height / 7), "" + max_call_3);
		if (call_phase_4 == 1)
			GUI.Label (new Rect (Screen.width / 40, 0.6f * Screen.height, Screen.width / 5, Screen.height / 7), "Pass");
		if (call_phase_4 == 2)
			GUI.Label (new Rect (Screen.width / 40, 0.6f * Screen.height, Screen.width / 5, Screen.height / 7), "" + max_call_4);
		
		GUI.skin = Menuskin;
		GUI.skin.label.fontSize = (8 * Screen.width / 273);

		// When all four pass, the warning plays once and Play Again restarts the deal through
		// begin_again.
		if (pass_call > 3) {
			if (sound_play_temp == 0)
				sound ();
			GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), "All Player Passed");
			GUI.skin = Menuskin;
			GUI.skin.button.fontSize = (4 * Screen.width / 273);
			if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
				begin_again ();
				sound_play_temp = 0;
			}
		}

		// New Deal deals the first four cards each and opens bidding; it shows only before that
		// first deal.
		if (first_divition == true) {
			GUI.skin = Menuskin;
			GUI.skin.button.fontSize = (4 * Screen.width / 273);
			if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "New Deal")) {
				new_deal ();
			}
		}

		// Next Deal appears once bidding has ended with a top call and the double window has
		// closed; it deals the remaining cards.
		if (pass_call < 4 && second_divition == true && call_on == false && double_gui == false) {
			GUI.skin = Menuskin;
			GUI.skin.button.fontSize = (4 * Screen.width / 273);
			if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Next Deal")) {
				new_deal ();
			}
		}

		GUI.skin.label.fontSize = (6 * Screen.width / 273);
		// For a computer top caller, temp is forced false, so the double window shows right after
		// bidding; with player 1 on top, it shows only once tram_control.temp is false again.
		if (top_caller == 2 || top_caller == 3 || top_caller == 4)
			tram_control.temp = false;
		if (second_divition == true && pass_call < 4 && tram_control.temp == false && double_gui == true) {
			GUI.skin = Menuskin3;
			Rect windowRect3 = new Rect (Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
			windowRect3 = GUI.Window (0, windowRect3, DoMyWindow3, "");
		}


		// Only the first seat with four jacks is reported, and of the two trump messages only the
		// first that applies.
		if (cancle_play == true) {
			if (jack_no_1 > 3) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_1_name + " has 4 Jack");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} else if (jack_no_2 > 3) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_2_name + " has 4 Jack");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} else if (jack_no_3 > 3) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_3_name + " has 4 Jack");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} else if (jack_no_4 > 3) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_4_name + " has 4 Jack");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} 
			if (team_1_tram == false) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (10 * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), "Your team have no trump");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} else if (team_2_tram == false) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (10 * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), "Opponents have no trump");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			}
		}
		// Names only the first seat, in seat order, whose hand has no point card.
		if (cancle_play2 == true) {
			if (player_1_no_point == true) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_1_name + " has no point");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} else if (player_2_no_point == true) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_2_name + " has no point");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} else if (player_3_no_point == true) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_3_name + " has no point");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} else if (player_4_no_point == true) {
				if (sound_play_temp == 0)
					sound ();
				GUI.Label (new Rect (9.5f * Screen.width / 26, 20 * Screen.height / 73, Screen.width * 5 / 13, 20 * Screen.height / 219), background_change.player_4_name + " has no point");
				GUI.skin = Menuskin;
				GUI.skin.button.fontSize = (4 * Screen.width / 273);
				if (GUI.Button (new Rect (12 * Screen.width / 26, 47 * Screen.height / 73, Screen.width * 5 / 40, 10 * Screen.height / 219), "Play Again")) {
					begin_again ();
					sound_play_temp = 0;
				}
			} 
		}
		if (player_1_mar == true || player_2_mar == true || player_3_mar == true || player_4_mar == true) {
			// Waits until check_marraige has finished, which has already moved max_call and paused
			// time.
			if (!check) {
				GUI.skin = Menuskin2;
				Rect windowRect = new Rect (Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
				windowRect = GUI.Window (1, windowRect, DoMyWindow, "");
			}
		}
		// Shown after the second deal with the seven-card trump, until its OK is pressed.
		if (tram_control.seven_tram == true && seven_play == true) {
			GUI.skin = Menuskin3;
			Rect windowRect2 = new Rect (Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
			windowRect2 = GUI.Window (0, windowRect2, DoMyWindow2, "");
		}
	}

	//GUI Function for set double
	public virtual void DoMyWindow3 (int windowID)
	{
		GUI.skin = Menuskin3;
		GUI.skin.label.fontSize = 25;
		// Shows the top caller by seat and the final call, then which player doubled.
		if (top_caller == 1) {
			GUI.Label (new Rect (0, 0, 300, 80), "Top Caller: " + background_change.player_1_name + "\nTop Call: " + (max_call));
		} else if (top_caller == 2) {
			GUI.Label (new Rect (0, 0, 300, 80), "Top Caller: " + background_change.player_2_name + "\nTop Call: " + (max_call));
		} else if (top_caller == 3) {
			GUI.Label (new Rect (0, 0, 300, 80), "Top Caller: " + background_change.player_3_name + "\nTop Call: " + (max_call));
		} else if (top_caller == 4) {
			GUI.Label (new Rect (0, 0, 300, 80), "Top Caller: " + background_change.player_4_name + "\nTop Call: " + (max_call));
		}
		// When opponent 2 or 4 has doubled against player 1's team, player 1 may answer once with
		// a re-double.
		if (player_2_double == true) {
			GUI.Label (new Rect (0, 60, 300, 40), background_change.player_2_name + " set double");
			if (!re_double) {
				GUI.skin.button.fontSize = 20;
				if (GUI.Button (new Rect (75, 100, 150, 40), "Set Re-double")) {
					re_double = true;
				}
			}
		} else if (player_3_double == true)
			GUI.Label (new Rect (0, 80, 300, 40), background_change.player_3_name + " set double");
		else if (player_4_double == true) {
			GUI.Label (new Rect (0, 60, 300, 40), background_change.player_4_name + " set double");
			if (!re_double) {
				GUI.skin.button.fontSize = 20;
				if (GUI.Button (new Rect (75, 100, 150, 40), "Set Re-double")) {
					re_double = true;
				}
			}
		}
		// Against team 2, player 1 may double unless player 3 already did through set_double.
		if (top_caller == 2 || top_caller == 4) {
			if (!player_3_double && !player_1_double) {
				GUI.skin.button.fontSize = 20;
				if (GUI.Button (new Rect (75, 80, 150, 40), "Set double")) {
					player_1_double = true;
				}
			}
		}
		// Closing the window lets the Next Deal button appear.
		if (GUI.Button (new Rect (125, 145, 50, 40), "OK"))
			double_gui = false;
	}

	//GUI Function for 7'th card trump
	public virtual void DoMyWindow2 (int windowID)
	{
		GUI.skin = Menuskin3;
		GUI.skin.label.fontSize = 25;
		// Shows the final call; seven_tram_point_check has already passed the set-aside card's
		// suit to tram_control.tram_sprite.
		GUI.Label (new Rect (0, 0, 300, 80), "7'th Card Trump\nTop Call: " + (max_call));
		GUI.Label (new Rect (0, 80, 300, 40), "The trump card is set aside");
		GUI.skin.button.fontSize = 20;
		// OK closes the window; play starts only when neither cancel flag is raised.
		if (GUI.Button (new Rect (125, 145, 50, 40), "OK")) {
			seven_play = false;
			if (cancle_play == false && cancle_play2 == false)
				game_on = true;
		}
	}

	//GUI Function for check marraige
	public virtual void DoMyWindow (int windowID)
	{
		GUI.skin = Menuskin2;
		GUI.skin.label.fontSize = 25;
		// Names the first flagged seat; check_marraige sets at most one flag.
		if (player_1_mar == true)
			GUI.Label (new Rect (30, 20, 280, 40), background_change.player_1_name + " got Marriage");
		else if (player_2_mar == true)
			GUI.Label (new Rect (30, 20, 280, 40), background_change.player_2_name + " got Marriage");
		else if (player_3_mar == true)
			GUI.Label (new Rect (30, 20, 280, 40), background_change.player_3_name + " got Marriage");
		else if (player_4_mar == true)
			GUI.Label (new Rect (30, 20, 280, 40), background_change.player_4_name + " got Marriage");
		// check_marraige has already moved max_call; this only states the direction, a decrease
		// when the marriage is in the top caller's team.
		if (top_caller == 1 || top_caller == 3) {
			if (player_1_mar == true || player_3_mar == true) {
				GUI.Label (new Rect (130, 60, 160, 40), "Call decrease");
				GUI.Label (new Rect (190, 100, 100, 40), "to " + max_call);
			} else {
				GUI.Label (new Rect (130, 60, 160, 40), "Call increase");
				GUI.Label (new Rect (190, 100, 100, 40), "to " + max_call);
			}
		} else if (top_caller == 2 || top_caller == 4) {
			if (player_2_mar == true || player_4_mar == true) {
				GUI.Label (new Rect (130, 60, 160, 40), "Call decrease");
				GUI.Label (new Rect (190, 100, 100, 40), "to " + max_call);
			} else {
				GUI.Label (new Rect (130, 60, 160, 40), "Call increase");
				GUI.Label (new Rect (190, 100, 100, 40), "to " + max_call);
			}
		}
		GUI.skin.button.fontSize = 20;
		// ok resumes game time and clears the flags, which closes this window.
		if (GUI.Button (new Rect (190, 150, 60, 40), "ok")) {
			Time.timeScale = 1f;
			player_1_mar = false;
			player_2_mar = false;
			player_3_mar = false;
			player_4_mar = false;
		}
	}

	public virtual void Main ()
	{
		// Allocates the 32-entry scratch list of sorting orders, which new_deal, allingment and
		// Shuffle use without allocating their own.
		cardno = new int[32];
	}
}
