/*
 * Slides the object along its local x axis at step units per second, reversing when world x
 * exceeds 4.27 or drops below 0.
 */
using UnityEngine;

[System.Serializable]
public class
MoveMesh : MonoBehaviour
{
	public float step = 2;
	public float direction;
	
	public MoveMesh (){
		direction = -step;
	}
	
	public void  Update (){
		transform.Translate(direction * Time.deltaTime, 0, 0);
		if (transform.position.x > 4.27f) {
			direction = -step;
		} else if (transform.position.x < 0) {
			direction = step;
		}
	}
}//
