/*
 * Moves the player sideways with the mouse, switches between the step and idle animations, and
 * handles hits from falling objects by tag. Update and OnCollisionEnter share score and lives.
 * Once lives run out, Update clears the falling objects and shows the final score. OnGUI plays the
 * game-over sound once and offers a button that resets both counters and reloads the Game scene.
 */
using UnityEngine;

[System.Serializable]
public class Character : MonoBehaviour
{	
	/// <summary>
	/// Last frame's x, compared in each Update to tell whether the player moved.
	/// </summary>
	public float lastX;	
	public bool isMoving;	
	public GameObject explosion;	
	public AudioClip explosionSFX;	
	public AudioClip catchSFX;	
	public GUIText scoreText;	
	public int score;	
	public int lives = 5;	
	public AudioClip cheerSFX;	
	public AudioClip gameOverSFX;	
	/// <summary>
	/// Set once the game-over sound has played, so the repeated OnGUI calls play it only once.
	/// </summary>
	public bool gameOver;

	void Start ()
	{		
		animation.Stop();
	}

	void Update ()
	{
		if (lives > 0)
		{
			Vector3 transform_position = transform.position;			
			// Screen pixels are scaled down by 20, so a mouse at x=600 puts the player at world
			// x=30.
			float xPos = (Input.mousePosition.x / 20f);			
			transform_position.x = xPos;			
			transform.position = transform_position;	

			if (lastX != transform.position.x)
			{
				if (!isMoving)
				{
					isMoving = true;
				
					// A running catch animation is not cut off by the step or idle switch.
					if (!animation.IsPlaying("catch"))
					{
						animation.Play("step");
					}
				}
			}
			else
			{

				if (isMoving)
				{
					isMoving = false;
					
					if (!animation.IsPlaying("catch"))
					{
						animation.Play("idle");
					}
				}
			} 
			
			lastX = transform.position.x;		
		}
		else
		{
			// On each frame after lives are gone, one object with each falling tag is removed.
			Destroy(GameObject.FindWithTag("bomb"));
			Destroy(GameObject.FindWithTag("stein"));
			Destroy(GameObject.FindWithTag("lambo"));
			
			animation.Play("idle");
			scoreText.text = "Score: " + score + "\nGAME OVER!";
		}
	}	

	void OnCollisionEnter (Collision col)
	{		
		if (col.gameObject.tag == "bomb")		
		{			
			Instantiate(explosion, col.gameObject.transform.position, Quaternion.identity);			
			audio.PlayOneShot(explosionSFX);			
			lives=lives - 1;						
			
			// The bomb goes back up to y=50 so it can fall again.
			Vector3 tempPosition = col.gameObject.transform.position;			
			tempPosition.y = 50.0f;			
			col.gameObject.transform.position = tempPosition;		
		}		
		else if (col.gameObject.tag == "stein")		
		{			
			animation.Play("catch");			
			audio.PlayOneShot(catchSFX);			
			
			Vector3 tempPosition2 = col.gameObject.transform.position;			
			tempPosition2.y = 50.0f;			
			col.gameObject.transform.position = tempPosition2;						
			
			score++;		
		}		
		else if (col.gameObject.tag == "lambo")		
		{			
			// A lambo is worth five stein catches and is sent up to y=500, far above the y=50 used
			// for bombs and steins.
			score = score + 5;			
			
			Vector3 tempPosition3 = col.gameObject.transform.position;			
			tempPosition3.y = 500.0f;			
			col.gameObject.transform.position = tempPosition3;			
			
			audio.PlayOneShot(cheerSFX);		
		}		
		scoreText.text = "Score: " + score + "\nLives: " + lives;		
		
		// Every collided object is put back on the z=-16 plane, whatever its tag, and gets a
		// random whole-number x from 0 to 59, because integer Random.Range excludes its upper
		// bound.
		Vector3 tempPosition4 = col.gameObject.transform.position;		
		tempPosition4.z = -16;		
		col.gameObject.transform.position = tempPosition4;		
		
		int randPos = Random.Range(0, 60);		
		Vector3 tempPosition5 = col.gameObject.transform.position;		
		tempPosition5.x = randPos;		
		col.gameObject.transform.position = tempPosition5;	
	}	

	void OnGUI ()
	{
		int buttonWidth = 0;

		// The game-over button is centred by subtracting half its 1000-pixel width from the screen
		// midpoint.
		if (lives == 0)		
		{			
			buttonWidth = 1000;			
			int buttonHeight = 150;			
			float buttonX = (Screen.width / 2);
			float buttonX2 = (buttonWidth / 2f);
			
			if(!gameOver)			
			{				
				audio.PlayOneShot(gameOverSFX);				
				gameOver = true;			
			}			
			
			if (GUI.Button(new Rect(buttonX - buttonX2, Screen.height * 0.8f,buttonWidth, buttonHeight),"Play Again"))			
			{				
				// Both counters and the label are reset before the Game scene is reloaded.
				score = 0;				
				lives = 5;				
				scoreText.text = "Score: " + score + "\nLives: " + lives;	
				
				gameOver = false;								
				Application.LoadLevel("Game");			
			}		
		}		
		else		
		{			
			int x_buttonWidth = 200;			
			int x_buttonHeight = 100;			
			float x_buttonX = (Screen.width / 4);			
			float x_buttonX3 = (buttonWidth / 2f);						
			
			if (GUI.Button(new Rect(x_buttonX * 3 - x_buttonX3, Screen.height * 0.8f,x_buttonWidth, x_buttonHeight),"Instructions")) {				
				Application.LoadLevel("Instructions");			
			}		
		}	
	}
}
