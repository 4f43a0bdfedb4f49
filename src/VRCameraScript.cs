/*
 * Streams the device camera, requested at screen resolution, into a RawImage from Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRCameraScript : MonoBehaviour {
	public RawImage imgCam;
	WebCamTexture mCamera;

	void Awake () {
		mCamera = new WebCamTexture(Screen.width, Screen.height);
		imgCam.texture = mCamera;
		mCamera.Play();
	}
	
	void Update () {
		
	}
}
