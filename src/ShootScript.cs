/*
 * Fires whichever weapon image is active, spending one of six rounds, shaking the camera and
 * killing the zombie if it is close enough; the bazookas also spawn an explosion. Kills restart
 * the spawner's timer, and Update copies ammo and kills into the HUD every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShootScript : MonoBehaviour {
	//Audio
	public AudioSource shotAudioS;
	public AudioClip rifeSound, bazooka1Sound, bazooka2Sound, outOFAmmo, reloadSound;

	//Infos   
	public Text ammoText;
	public Text scoreText;

	public GameObject imageRife;
	public GameObject imageBazooka1, imageBazooka2;
	private Vector3 lowBorderScale;
	private Vector3 highBorderScale;
	public int ammoAmount = 6;
	public SpawnZombieScript spawnPoint;

	public int killedZombieCounter = 0;

	public GameObject explosionPrefab;

	void Start () {
		lowBorderScale = new Vector3(0.8f,0.8f,0.8f);
		highBorderScale = new Vector3(1.3f, 1.3f, 1.3f);
	}

	void Update () {
		//Infos
		ammoText.text = ammoAmount.ToString();
		scoreText.text = killedZombieCounter.ToString();
	}

	//RIFLE
	public void Shoot() {
		if(ammoAmount > 0) {
			// A shot is refused while any clip is still playing, so the fire rate is limited by
			// the length of the last sound.
			if(imageRife.activeInHierarchy && !shotAudioS.isPlaying) {
				shotAudioS.clip = rifeSound;
				shotAudioS.Play();
				CheckZombieKilled();
				Camera.main.DOShakePosition(1f, 0.5f, 5, 20f);
				ammoAmount--;
			}
			else if(imageBazooka1.activeInHierarchy && !shotAudioS.isPlaying) {

					shotAudioS.clip = bazooka1Sound; 
					shotAudioS.Play();
					CheckZombieKilled();
					Camera.main.DOShakePosition(1f, new Vector3(0f, 1f, 0f), 5, 20f);
					// The explosion is spawned from a coroutine that resumes on a later frame, not
					// within this call.
					StartCoroutine(WaitASec());
					ammoAmount--;
			}
			else if(imageBazooka2.activeInHierarchy && !shotAudioS.isPlaying) {	
				
					shotAudioS.clip = bazooka2Sound;
					shotAudioS.Play();
					CheckZombieKilled();
					Camera.main.DOShakePosition(1f, new Vector3(0f, 1f, 0f), 5, 20f);
					StartCoroutine(WaitASec());
					ammoAmount--;
				
			}
		}
		else if(ammoAmount <= 0) {
			//Something notifying that there's no bullet left
			
			shotAudioS.clip = outOFAmmo;
			shotAudioS.Play();
		}
	}

	public void Reload() {
		ammoAmount = 6;
		//Sound Load
		shotAudioS.clip = reloadSound;
		shotAudioS.Play();
	}
	//Something going off
	IEnumerator WaitASec(){
		yield return new WaitForSeconds(0);
		ExplosionYO();
	}

	public void ExplosionYO() {
		Instantiate(explosionPrefab, new Vector3(13f, 0.2f, 92.5f), transform.rotation);
	}

	public void CheckZombieKilled() {

		// Find zombie
		GameObject zombie = GameObject.Find("ZombieImage(Clone)");
		Debug.Log("Found");

		// Check if zombie presents
		if (zombie)
		{
				RectTransform zombieRect = zombie.GetComponent<RectTransform>();
				// Uniform scale passes when it lies between 0.8 and 1.3, since magnitude is scale
				// times √3: a scale of 1.0 gives 1.73, which is inside 1.39–2.25. A zombie grows
				// from 0.2 to 2.1, so it can only be killed partway through its approach.
				if (zombieRect.localScale.magnitude >= lowBorderScale.magnitude && 
					zombieRect.localScale.magnitude <= highBorderScale.magnitude)
				{
					Destroy(zombie);
					killedZombieCounter++;
					spawnPoint.RestartTimer();
				}
		}
	}
}
