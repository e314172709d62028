/*
 * Points an arrow sprite at whichever of players 1-4 is play.high_card_player, but only while
 * card_suffling.game_on is set and play.play_again is not. In any other state, or for any other
 * player number, it hides the renderer and resets the rotation. Each player has a fixed position
 * and angle.
 */
using UnityEngine;

public class arrow_control : MonoBehaviour {


    public Card_suffling card_suffling;
    public Play play;

	void Start () 
	{
	
		card_suffling = (Card_suffling) GameObject.Find ("Play Card").GetComponent (typeof(Card_suffling));
		play = (Play) GameObject.Find ("Play Card").GetComponent (typeof(Play));


	}
	
	// Update is called once per frame
	void Update ()
	{
        if (card_suffling.game_on == true && !play.play_again)
	    {
			if (play.high_card_player == 1)
			{
	        this.renderer.enabled = true;
	        this.gameObject.transform.position = new Vector3(0.6f, -1.2f, 0);
			}
			else if (play.high_card_player == 2)
			{
				this.renderer.enabled = true;
				transform.position = new Vector3(1.7f,0,0);
				// The arrow rotates about z by 90 degrees for player 2, 180 for player 3 and -90
				// for player 4; player 1's branch moves the arrow without setting a rotation.
				transform.rotation = Quaternion.Euler(0, 0, 90);
			}
			else if (play.high_card_player == 3)
			{
				this.renderer.enabled = true;
				transform.position = new Vector3(0.6f,1.18f,0);
				transform.rotation = Quaternion.Euler(0, 0, 180);
			}			
			else if (play.high_card_player == 4)
			{
				this.renderer.enabled = true;
				transform.position = new Vector3(-0.5f,0,0);
				transform.rotation = Quaternion.Euler(0, 0, -90);
			}
			else
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				this.renderer.enabled = false;
			}
				
	    }
        else
	    
	        {
                transform.rotation = Quaternion.Euler(0, 0, 0);
				this.renderer.enabled = false;
	        }


	}
}
