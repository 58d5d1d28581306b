/*
 * Logs the character of each key event that OnGUI receives, and quits the application when the
 * Clear key is pressed.
 */
using UnityEngine;

[System.Serializable]
public class
QuitKey : MonoBehaviour
{
	public void  OnGUI (){
		Event e = Event.current;
		if (e.isKey) {
			Debug.Log("Detected key code: " + e.character);
		}
		if (Input.anyKeyDown) {
			if (Input.GetKeyDown(KeyCode.Clear)) {
				Application.Quit();
			}
		}
	}
}//
