/*
 * Draws one centred "Play Game" button near the bottom of the screen, which loads the Game scene
 * when clicked.
 */
using UnityEngine;

[System.Serializable]
public class InstructionScript : MonoBehaviour
{	
	void OnGUI ()	
	{		
		int buttonWidth = 1000;		
		int buttonHeight = 150;		
		float buttonX = (Screen.width / 2);		
		float buttonX2 = (buttonWidth / 2f);		
		
		if (GUI.Button(new Rect(buttonX - buttonX2, Screen.height * 0.8f,buttonWidth, buttonHeight),"Play Game"))		
		{			
			Application.LoadLevel("Game");		
		}	
	}
}
