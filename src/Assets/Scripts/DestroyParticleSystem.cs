/*
 * Removes its game object once the attached particle system stops being alive.
 */
using UnityEngine;

[System.Serializable]
public class DestroyParticleSystem : MonoBehaviour
{	
	void LateUpdate ()
	{		
		if (!particleSystem.IsAlive())		
		{			
			Destroy(gameObject);		
		}	
	}
}
