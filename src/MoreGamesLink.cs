/*
 * Opens the developer's store listing of other games through Application.OpenURL.
 */
using UnityEngine;

public class MoreGamesLink : MonoBehaviour {
		
		public void MoreGames(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");}
}
