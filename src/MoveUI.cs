/*
 * Slides the three menu buttons into place on start, one after another.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MoveUI : MonoBehaviour {
	public Transform startButton;
	public Transform moreGamesButton;
	public Transform quitButton;

	void Start () {
		DOTween.Init(false, true, LogBehaviour.Default);
		// From(true) treats 330 as an offset, so the button starts 330 units higher and settles at
		// its layout position after 1 s.
		startButton.DOLocalMoveY(330f, 1f).SetDelay(1f).From(true);
		moreGamesButton.DOLocalMoveY(500f, 0.8f).SetDelay(1.4f).From(true);
		quitButton.DOLocalMoveY(650f, 0.7f).SetDelay(1.8f).From(true);
	}



	void Update () {
		
	}
}
