/*
 * Moves its object down 20 units per second on the z=-16 plane. Once it drops below y=0, it leaves
 * a prefab instance there and restarts at y=200 with a random x from 0 to 59.
 */
using UnityEngine;

[System.Serializable]
public class Lambo : MonoBehaviour
{	
	public GameObject prefab;	
	
	void Update ()
	{		
		float yPos = transform.position.y - 20f * Time.deltaTime;		
		Vector3 tempPosition = transform.position;		
		tempPosition.y = yPos;		
		transform.position = tempPosition;		
		
		Vector3 tempPosition3 = transform.position;		
		tempPosition3.z = -16;		
		transform.position = tempPosition3;		
		
		if (transform.position.y < 0)		
		{			
			Instantiate(prefab, transform.position, Quaternion.identity);						
			
			Vector3 tempPosition2 = transform.position;			
			// Starting from y=200 at 20 units per second, the object takes about ten seconds to
			// reach the ground again.
			tempPosition2.y = 200.0f;			
			transform.position = tempPosition2;			
			
			int randPos = Random.Range(0, 60);			
			Vector3 tempPosition4 = transform.position;			
			tempPosition4.x = randPos;			
			transform.position = tempPosition4;						
			
			Vector3 tempPosition5 = transform.position;			
			tempPosition5.z = -16;			
			transform.position = tempPosition5;		
		}	
	}
}
