using UnityEngine;

[System.Serializable]
public class FallingObject : MonoBehaviour
{	
	public GameObject prefab;	
	public AudioClip[] audioClips;	
	
	void Update ()
	{		
		float yPos = transform.position.y - 50f * Time.deltaTime;		
		Vector3 tempPosition = transform.position;		
		tempPosition.y = yPos;		
		transform.position = tempPosition;		
		
		float tempPosZ = -16;		
		Vector3 tempPosition3 = transform.position;		
		tempPosition3.z = tempPosZ;		
		transform.position = tempPosition3;		
		
		if (transform.position.y < 0)		
		{			
			int randClip = Random.Range(0, audioClips.Length);			
			audio.PlayOneShot(audioClips[randClip]);						
			
			Instantiate(prefab, transform.position, Quaternion.identity);						
			
			float tempPosY = 50.0f;			
			Vector3 tempPosition2 = transform.position;			
			tempPosition2.y = tempPosY;			
			transform.position = tempPosition2;			
			
			int randPos = Random.Range(0, 60);			
			Vector3 tempPosition4 = transform.position;			
			tempPosition4.x = randPos;			
			transform.position = tempPosition4;						
			
			float tempPosZ2 = -16;			
			Vector3 tempPosition5 = transform.position;			
			tempPosition5.z = tempPosZ2;			
			transform.position = tempPosition5;		
		}	
	}
}
