/*
 * Big coin that finds FrenziedControl on the Main Camera at Awake and, once below y = 0, passes
 * its value to ForCoinBig with code 0 for x under -1.2 or 9 otherwise, then destroys itself. It
 * neither increments nor decrements the controller's coin count.
 */
using UnityEngine;
[System.Serializable]
public class ForBigCoin : UnityEngine.MonoBehaviour {
    public int value = 5;
    private UnityEngine.GameObject gc;
    private FrenziedControl fc;

    public virtual void Awake ()
    {
        gc =  UnityEngine.GameObject.Find("Main Camera");
        if (gc == null)
            UnityEngine.Debug.Log("can't find game_control");
        else {
            fc = (FrenziedControl) gc.GetComponent(typeof(FrenziedControl));
            if (fc == null)
                UnityEngine.Debug.Log("can't find frenziedcontrol");
        }
    }
    
    public virtual void Update ()
    {
        if (gc == null)
            UnityEngine.Debug.Log("can't find Main Camera");
        else {
            if (transform.position.y < 5) { 
                if (fc == null)
                    UnityEngine.Debug.Log("can't find frenziedcontrol");
                else {
                    // The layer switch runs only while y is under 5 and is never undone, so a coin
                    // that strays past z = ±4 keeps layer 1 until it is destroyed.
                    if ((transform.position.z < -4) || (transform.position.z > 4))
                        gameObject.layer = 1;
                    if (transform.position.y < 0.0) {
                        if (transform.position.x < -1.2f) 
                            fc.ForCoinBig(value,0);
                        else
                            fc.ForCoinBig(value, 9);
                        Destroy(gameObject);
                    }
                }
            }
        }        

    }
}
