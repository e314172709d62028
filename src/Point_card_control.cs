/*
 * Shows team 1's end-of-round summary and the end-of-game result as immediate-mode GUI windows,
 * and keeps this team's running point. Start finds the shared Play and Card_suffling components on
 * "Play Card" and Background_change on "Background". OnGUI then draws the summary while gui_on is
 * set and the result screen while game_over is set. Pressing ok on the summary closes it and
 * either deals again through begin_again or, once point leaves -5..5, switches to the result
 * screen. sound_play_temp lets each window start its clip only on the first frame it is drawn.
 */
using UnityEngine;

public class Point_card_control : MonoBehaviour
{
    public GUISkin Menuskin;
    public GUISkin Menuskin2;
    public Card_suffling card_suffling;
    public Play play;
    public Background_change background_change;
    public AudioClip win;
    public AudioClip lose;
    public AudioClip clap;
    public AudioClip aah;

    public int point = 0;
	public Sprite defaultsprite; 
	public Sprite spriteImage; 
	public float pos_x = 2.7f ;
	public float pos_y = -0.6f ;
    public bool gui_on;
    public bool game_over;
    public int sound_play_temp;



	void Start () 
	{
		defaultsprite = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite;
		
		play = (Play) GameObject.Find("Play Card").GetComponent(typeof(Play));
		card_suffling = (Card_suffling) GameObject.Find("Play Card").GetComponent(typeof(Card_suffling));
	    background_change = (Background_change)GameObject.Find("Background").GetComponent(typeof(Background_change));  
  
	}
	
	void OnGUI () {

        if (gui_on == true)
        {
            GUI.skin = Menuskin;
            // Centers a 300x200 window, so on a 1920x1080 screen it starts at (810, 440).
            Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
            // Both windows share ID 1, and the ok handler clears gui_on in the same call that may
            // set game_over.
            windowRect = GUI.Window(1, windowRect, DoMyWindow, "");
        }

        if (game_over == true)
        {
            GUI.skin = Menuskin2;
            Rect windowRect2 = new Rect((Screen.width - 700) / 2, (Screen.height - 400) / 2, 700, 400);
            windowRect2 = GUI.Window(1, windowRect2, DoMyWindow2, "");
        }

    }

    void DoMyWindow(int windowID)
    {
        
        
        
        // The team met its call when its points reach max_call: a call of 16 with 18 points plays
        // clap, and a call of 16 with 15 points plays aah. Raising sound_play_temp to 1 makes
        // later frames of the same window skip both branches.
        if (sound_play_temp == 0 && card_suffling.max_call <= play.team_1_point)
        {
            audio.clip = clap;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }
        else if(sound_play_temp == 0 && card_suffling.max_call > play.team_1_point)
        {
            audio.clip = aah;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }
        
        
        
        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = 25;
 
        // Only callers 1 and 3 get a name here; for any other top_caller the first line stays
        // empty.
        if (card_suffling.top_caller == 1)
            GUI.Label(new Rect(0, 0, 300, 50), "Top Caller: " + background_change.player_1_name);
        else if (card_suffling.top_caller == 3)
            GUI.Label(new Rect(0, 0, 300, 50), "Top Caller: " + background_change.player_3_name);
 
        
        
        
        GUI.Label(new Rect(0, 30, 300, 50), "Top call: " + card_suffling.max_call);
        GUI.Label(new Rect(0, 60, 300, 50), "Point gain: " + play.team_1_point);
        if (play.team_1_point >= 28)
            GUI.Label(new Rect(0, 90, 300, 50), "Full Board");

        GUI.skin.button.fontSize = 20;

        if (GUI.Button(new Rect(130, 150, 60, 40), "ok") )
        {

            gui_on = false;
            // Only a total of exactly 28 adds one to the point of both point_card_control and
            // point_card_control2 held by Play.
            if (play.team_1_point ==28)
            {
                play.point_card_control.point = play.point_card_control.point +1;
                play.point_card_control2.point = play.point_card_control2.point + 1;
            }

            // For example, point 6 ends the game with Win, while 5 or -5 deals another round.
            if (point > 5 || point < -5)
                game_over = true;
            else
                card_suffling.begin_again();

            // Re-arming the counter lets the result window or the next summary play its own clip.
            sound_play_temp = 0;

        }
    }


    void DoMyWindow2(int windowID)
    {
        GUI.skin = Menuskin2;
        GUI.skin.label.fontSize = 50;
        GUI.contentColor = Color.red;

        // Only a point above 5 shows Win; a point below -5, which also ends the game, falls to
        // Lose.
        if (point > 5)
        {

            if (sound_play_temp == 0)
            {
                audio.clip = win;
                audio.Play();
                audio.loop = false;

            }

            // This is incremented on every frame, so the clip starts only on the window's first
            // frame.
            sound_play_temp++;
            GUI.Label(new Rect(450, 200, 150, 100), "Win");
        }
        else
        {
            
            if (sound_play_temp == 0)
            {
                audio.clip = lose;
                audio.Play();
                audio.loop = false;

            }

            sound_play_temp++;

            GUI.Label(new Rect(450, 200, 150, 100), "Lose");
        }

        GUI.skin.button.fontSize = 20;
        GUI.contentColor = Color.white;

        if (GUI.Button(new Rect(450, 300, 100, 50), "ok"))
            Application.LoadLevel(0);
        
    }

}
