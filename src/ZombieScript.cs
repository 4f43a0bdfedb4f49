/*
 * Gives each spawned zombie a random sprite and sound, then grows it from 0.2 to 2.1 scale over
 * one to two seconds. Reaching full size destroys it and ends the game through the PauseMenu on
 * the object named _BigBro.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZombieScript : MonoBehaviour {
	private RectTransform zombieImage;
	private AudioSource zombieSound;

	public Sprite[] spriteArray;
	public AudioClip[] clipArray;

	private PauseMenu pauseMenu;

	void Start () {
		zombieImage = GetComponent<RectTransform>();
		zombieSound = GetComponent<AudioSource>();

		zombieSound.clip = clipArray[Random.Range(0, clipArray.Length)];

		gameObject.GetComponent<Image>().sprite = spriteArray[Random.Range(0, spriteArray.Length)];
		zombieImage.localScale = new Vector3(0.2f, 0.2f, 0.2f);

		pauseMenu = GameObject.Find("_BigBro").GetComponent<PauseMenu>();

		ZombieAttack();

	}
	
	void Update () {
		// The tween ends exactly on 2.1, which the approximate Vector3 equality matches.
		if(gameObject && zombieImage.localScale == new Vector3(2.1f, 2.1f, 2.1f)) {
			Debug.Log("ate brains");
			ZombieAteBrains();
		}
	}

	void ZombieAttack() {
		zombieImage.DOScale(2.1f, Random.Range(1f, 2f));
		zombieSound.Play();
	}

	void ZombieAteBrains() {
		Destroy(gameObject);
		pauseMenu.GameOver();
	}
}
