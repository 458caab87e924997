/*
 * Starts the assigned AudioSource whenever its public Play method is called.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
	
	public AudioSource source;
	
	public void Play(){
		
		source.Play();
		
	}
}
