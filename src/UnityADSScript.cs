/*
 * Initializes Unity Ads when the platform supports it and shows the default ad on request.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityADSScript : MonoBehaviour {
	private int counter;
	
	void Awake() {
		if(Advertisement.isSupported) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void LoadUnityADS() {
		// If no ad is ready, nothing is shown or queued for later; the result callback only logs.
		if(Advertisement.IsReady()) {
			ShowOptions opt = new ShowOptions();
			opt.resultCallback = (result) => {
				Debug.Log("PISHHHHH");
			};
			Advertisement.Show(null, opt);
		}
	}

	public void IncreaseCounter() {
		counter++;
	}
}
