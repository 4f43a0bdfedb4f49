/*
 * Shows one of three images when its matching cube is pressed, and hides all three together when
 * the player leaves the room.
 */
using UnityEngine;

public class MakeThirdScene : MonoBehaviour {
	public GameObject imageOne;
	public GameObject imageTwo;
	public GameObject imageThree;

	void Update () {
		
	}
	
	public void PressCubeOne() {
		imageOne.SetActive(true);
	}

	public void PressCubeTwo() {
		imageTwo.SetActive(true);
	}

	public void PressCubeThree() {
		imageThree.SetActive(true);
	}

	public void LeaveTheRoom() {
		imageOne.SetActive(false);
		imageTwo.SetActive(false);
		imageThree.SetActive(false);
	}
}
