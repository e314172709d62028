/*
 * Mirrors the team-1 scorer for team 2: it reads play.team_2_point, names callers 2 and 4, and
 * after a full board raises point on Play's point_t2_control and point_t2_control2. Start looks up
 * Play and Card_suffling on "Play Card" and Background_change on "Background". OnGUI draws the
 * round summary while gui_on holds and the result screen while game_over holds. Pressing ok on the
 * summary either starts a new deal through begin_again or, once point leaves -5..5, raises the
 * result screen, whose ok reloads scene 0.
 */
using UnityEngine;

public class Point_t2_control : MonoBehaviour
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
	public float pos_x = -2.7f ;
	public float pos_y =0.6f ; 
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
            Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
            windowRect = GUI.Window(1, windowRect, DoMyWindow, "");
        }

        if (game_over == true)
        {
            GUI.skin = Menuskin2;
            // Centers a 700x400 window, so on a 1280x720 screen it sits at (290, 160).
            Rect windowRect2 = new Rect((Screen.width - 700) / 2, (Screen.height - 400) / 2, 700, 400);
            windowRect2 = GUI.Window(1, windowRect2, DoMyWindow2, "");
           
        }
    }

    void DoMyWindow(int windowID)
    {

        
        
        
        // A call met exactly still counts: a call of 20 with 20 points plays clap. Once
        // sound_play_temp is nonzero, neither branch runs again while the window stays open.
        if (sound_play_temp == 0 && card_suffling.max_call <= play.team_2_point)
        {
            audio.clip = clap;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }
        else if (sound_play_temp == 0 && card_suffling.max_call > play.team_2_point)
        {
            audio.clip = aah;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;
        }
        
        
        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = 25;

        // Only callers 2 and 4 get a name; any other value leaves the first label empty.
        if (card_suffling.top_caller == 2)
            GUI.Label(new Rect(0, 0, 300, 50), "Top Caller: " + background_change.player_2_name);
        else if (card_suffling.top_caller == 4)
            GUI.Label(new Rect(0, 0, 300, 50), "Top Caller: " + background_change.player_4_name);






        GUI.Label(new Rect(0, 30, 300, 50), "Top call: " + card_suffling.max_call);
        GUI.Label(new Rect(0, 60, 300, 50), "Point gain: " + play.team_2_point);
        if (play.team_2_point >= 28)
            GUI.Label(new Rect(0, 90, 300, 50), "Full Board");

        GUI.skin.button.fontSize = 20;

        if (GUI.Button(new Rect(130, 150, 60, 40), "ok"))
        {

            gui_on = false;
            // Here any total of 28 or more counts as a full board and raises both counters by one.
            if (play.team_2_point >= 28)
            {
                play.point_t2_control.point = play.point_t2_control.point +1;
                play.point_t2_control2.point = play.point_t2_control2.point + 1;
            }

            // A point of 6 or -6 ends the game; anything from -5 through 5 deals again via
            // begin_again.
            if (point > 5 || point < -5)
                game_over = true;
            else
                card_suffling.begin_again();

            // Cleared so the next window that opens plays its clip on its first frame.
            sound_play_temp = 0;
        }
    }



    void DoMyWindow2(int windowID)
    {
        GUI.skin = Menuskin2;
        GUI.skin.label.fontSize = 50;
        GUI.contentColor = Color.red;

        // The screen speaks to player 1: this team's point below -5 is a win for players 1 and 3,
        // and past 5 a loss.
        if (point < -5)
        {


            if (sound_play_temp == 0)
            {
                audio.clip = win;
                audio.Play();
                audio.loop = false;
               

            }
            // Counting up on every frame keeps the win clip from restarting while the window stays
            // open.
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

        
            // Reached for any point not below -5; after the ok handler sets game_over, that means
            // a point above 5.
            GUI.Label(new Rect(450, 200, 150, 100), "Lose");
        }

        GUI.skin.button.fontSize = 20;
        GUI.contentColor = Color.white;
        
        // LoadLevel(0) loads the first scene in the build, which drops this scene's state.
        if (GUI.Button(new Rect(450, 300, 100, 50), "ok"))
            Application.LoadLevel(0);
        
    }






}
