/*
 * Once the prize falls below y=-1, reports to IncSpecial with 1 if it left through the collecting
 * region and 0 otherwise, so the on-desk count always drops, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class
SpecialPrize : MonoBehaviour
{	
	public void  Update (){
		if (transform.position.y < -1) {
			AllStatus status = (AllStatus)GameObject.Find ("UI show").GetComponent(typeof(AllStatus));
			if (transform.position.x < -7.35f && transform.position.z > -0.8f && transform.position.z < 7.3f) {
				status.IncSpecial(1);
			} else {
				status.IncSpecial(0);
			}
			Destroy (this.gameObject);
		}
	}
}//
