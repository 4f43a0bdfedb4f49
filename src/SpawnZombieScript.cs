/*
 * Counts a timer down while the main camera is past x = 12 and spawns one object under a parent
 * when it runs out; RestartTimer arms the next spawn.
 */
using UnityEngine;

public class SpawnZombieScript : MonoBehaviour {
	public float totalMiliseconds;
	public bool isFinished;
	public bool pauseMenuLaunched;
	public GameObject spawnedObject;
	public Transform parentObject;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(totalMiliseconds > 0 && isFinished == false) {
			if(Camera.main.transform.position.x > 12) {
				// Units are hundredths of a second, so a restart value of 120–300 means 1.2–3 s of
				// counting.
				totalMiliseconds -= Time.deltaTime * 100;
			}
		}
		else if(totalMiliseconds <= 0 && isFinished == false) {
			isFinished = true;
		
			SpawnObject();
		}
	}

	private void SpawnObject() {
		GameObject clonedObj = Instantiate(spawnedObject, gameObject.transform.position, gameObject.transform.rotation);
		clonedObj.transform.parent = parentObject;
	}

	public void RestartTimer() {
		totalMiliseconds = Random.Range(120f, 300f);
		isFinished = false;
	}
}
