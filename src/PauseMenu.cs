/*
 * Freezes play by setting Time.timeScale to zero, shows the pause panel with a scream, and writes
 * the kill count on game over. Restarting resets the shooter's ammo and kills, restarts the spawn
 * timer and unfreezes time. Every third pause triggers an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PauseMenu : MonoBehaviour {
	public GameObject pausePanel;
	public Text myPauseText;

	public AudioSource screamSource;

	public ShootScript shootScript;
	public SpawnZombieScript spawnTimer;
	public GoogleMobileAdsDemoScript googleADS;
	public UnityADSScript unityADS;

	private int adsCounter = 0;

	void Start () {
		pausePanel.SetActive(false);
	}

	void Update () {
		// This is checked each frame, so the interstitial appears on the frame after the third
		// pause, and the count then starts again.
		if(adsCounter == 3) {
			googleADS.PressForInterstitial();
			adsCounter = 0;
		}
	}

	public void GameOver() {
		PauseMyGame();
		myPauseText.text = "Killed: " + shootScript.killedZombieCounter + "\n" + "Try Again";
	}

	public void PauseMyGame() {
		Time.timeScale = 0;
		adsCounter++;
		ArriveOfPausePanel();

		screamSource.Play();
	}

	public void CleanerMethod() {
		spawnTimer.RestartTimer();
		shootScript.ammoAmount = 6;
		shootScript.killedZombieCounter = 0;
		Time.timeScale = 1;            
		pausePanel.SetActive(false);
	}

	public void BackLoadLevelAgain() {
		StartCoroutine("WaitForADS");
		Camera.main.transform.DOLocalMoveX(0f, 0.2f);
		CleanerMethod();
	}

	public void ArriveOfPausePanel() {
		pausePanel.SetActive(true);
		Debug.Log("Panel Arrived");
	}

	IEnumerator WaitForADS() {
		yield return new WaitForSeconds(1f);
		unityADS.LoadUnityADS();
	}
}
