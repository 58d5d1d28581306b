/*
 * Destroys a coin once it falls below y=-1, and returns one coin through AllStatus if it left
 * through the region x<-7.35, -0.8<z<7.3.
 */
using UnityEngine;

[System.Serializable]
public class
CoinDestroy : MonoBehaviour
{
	public void  Update (){
		if (transform.position.y < -1) {
			AllStatus status = (AllStatus)GameObject.Find ("UI show").GetComponent(typeof(AllStatus));
			if (transform.position.x < -7.35f && transform.position.z > -0.8f && transform.position.z < 7.3f) {
				status.IncCoinRemain(1);
			}
			Destroy (this.gameObject);
		}
	}
}//
