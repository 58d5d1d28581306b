/*
 * Coin that registers with the FrenziedControl component on the Main Camera when created and, once
 * it falls below y = 0, reports its value and a side code to that controller, then destroys
 * itself. Awake increments the controller's coin count and Update decrements it just before
 * Destroy. The count therefore stays paired only when the controller was found at Awake.
 */
using UnityEngine;
[System.Serializable]
public class Destroy_coin_trem : UnityEngine.MonoBehaviour {
    public int value = 1;
    private UnityEngine.GameObject gc;
    private FrenziedControl fc;
    public virtual void Awake ()
    {
        gc =  UnityEngine.GameObject.Find("Main Camera");
        if (gc == null)
            UnityEngine.Debug.Log("can't find Main Camera");
        else {
            fc = (FrenziedControl) gc.GetComponent(typeof(FrenziedControl));
            if (fc == null)
                UnityEngine.Debug.Log("can't find frenziedcontrol");
            else {
                fc.IncCoinsCount();
            }
        }
    }
    
    public virtual void Update ()
    {
        if (gc == null)
            UnityEngine.Debug.Log("can't find game_control");
        else {
            if (transform.position.y < 5) { 
                if (fc == null)
                    UnityEngine.Debug.Log("can't find frenziedcontrol");
                else {
                    if ((transform.position.z < -4) || (transform.position.z > 4))
                        gameObject.layer = 1;
                    if (transform.position.y < 0.0) {
                        // Example: a coin at x = -2, z = 1 reports (value, -1); at x = -2 with z
                        // of 0 or below it reports (value, +1); any x of -1.2 or more reports
                        // (value, 9).
                        if (transform.position.x < -1.2f) {
                            if (transform.position.z > 0)
                                fc.IncCoinRemain(value, -1);
                            else
                                fc.IncCoinRemain(value, +1);
                        }
                        else
                            fc.IncCoinRemain(value, 9);
                        fc.DecCoinsCount();
                        Destroy(gameObject);
                    }
                }
            }
        }        

    }
}
