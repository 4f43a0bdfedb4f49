/*
 * Runs a four-slot carousel: one object sits enlarged in the center, two shrink to the left and
 * right, and the fourth waits above with its image faded out. Each slide button moves every object
 * one slot around the ring, fading images out as they leave a side slot and back in as they
 * return.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SlidingMenu : MonoBehaviour {
	public GameObject objOne;
	public GameObject objTwo;
	public GameObject objThree;
	public GameObject objFour;
	private GameObject[] objArray;

	private Vector3 leftPos;
	private Vector3 centerPos;
	private Vector3 rightPos;
	private Vector3 outsidePos;

	// Use this for initialization
	void Start () {
		leftPos = new Vector3(-137f, 56f, 0f);
		centerPos = new Vector3(0f, 56f, 0f);
		rightPos = new Vector3(137f, 56f, 0f);
		outsidePos = new Vector3(0f, 190f, 0f);

		// The starting layout is center, right, left, outside; the slide methods recognise objects
		// only by these exact slot positions.
		objOne.transform.localPosition = centerPos;
		objOne.transform.localScale = new Vector3(200f, 200f, 1f);

		objTwo.transform.localPosition = rightPos;
		objTwo.transform.localScale = new Vector3(4f, 4f, 1f);

		objThree.transform.localPosition = leftPos;
		objThree.transform.localScale = new Vector3(4f, 4f, 1f);

		objFour.transform.localPosition = outsidePos;
		objFour.transform.localScale = new Vector3(4f, 4f, 1f);

		objFour.GetComponentInChildren<Image>().DOFade(0f, 0f);

		objArray = new GameObject[] {objOne, objTwo, objThree, objFour};
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ClickMeToSlideLeft() {
		foreach(GameObject obj in objArray) {
			if(obj != null) {
				//Left to Center
				if(obj.transform.localPosition == leftPos) {
					obj.transform.DOLocalMove(centerPos, 0.3f);
					obj.transform.DOScale(200f, 0.3f);
					Debug.Log("Psh");
				}
				//Center to Right
				else if(obj.transform.localPosition == centerPos) {
					obj.transform.DOLocalMove(rightPos, 0.3f);
					obj.transform.DOScale(4f, 0.3f);
					Debug.Log("Psh");
				}
				//Right to Outside
				else if(obj.transform.localPosition == rightPos) {
					obj.GetComponentInChildren<Image>().DOFade(0f, 0.1f);
					obj.transform.DOLocalMove(outsidePos, 0.3f);
					Debug.Log("Psh");
				}

				else if(obj.transform.localPosition == outsidePos) {
					obj.GetComponentInChildren<Image>().DOFade(1f, 0.2f);
					obj.transform.DOLocalMove(leftPos, 0.3f);
					Debug.Log("Psh");
				}
			}
		}
	}

	public void ClickMeToSlideRight() {
		foreach(GameObject obj in objArray) {
			if(obj != null) {
				//Right to Center
				if(obj.transform.localPosition == rightPos) {
					obj.transform.DOLocalMove(centerPos, 0.3f);
					obj.transform.DOScale(200f, 0.3f);
					Debug.Log("Psh");
				}
				//Center to Left
				else if(obj.transform.localPosition == centerPos) {
					obj.transform.DOLocalMove(leftPos, 0.3f);
					obj.transform.DOScale(4f, 0.3f);
					Debug.Log("Psh");
					
				}
				//Left to Outside
				else if(obj.transform.localPosition == leftPos) {
					// This mirrors sliding left: right goes to center, center goes to left, left
					// goes out, and the outside object comes back in on the right.
					obj.GetComponentInChildren<Image>().DOFade(0f, 0.1f);
					obj.transform.DOLocalMove(outsidePos, 0.3f);
					Debug.Log("Psh");
				}

				else if(obj.transform.localPosition == outsidePos) {
					obj.GetComponentInChildren<Image>().DOFade(1f, 0.2f);
					obj.transform.DOLocalMove(rightPos, 0.3f);
					Debug.Log("Psh");
				}
			}
		}
	}

}
