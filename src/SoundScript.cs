/*
 * Plays background music while the main camera is left of x = 12 and stops it beyond that point;
 * at exactly 12 nothing changes.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {
	private AudioSource myBGSource;

	void Start () {
		myBGSource = GetComponent<AudioSource>();
	}

	void Update () {
		if(Camera.main.transform.position.x < 12 && !myBGSource.isPlaying) {
			myBGSource.Play();	
		}
		else if(Camera.main.transform.position.x > 12) {
			myBGSource.Stop();
		}
	}
}
