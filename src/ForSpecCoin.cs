/*
 * Special coin carrying both a value and an xp amount, which it hands together to ForCoinSpec when
 * it drops below y = 0, choosing code 0 for x under -1.2 and 9 otherwise, before destroying
 * itself. Like ForCoinXP, it gates the layer check at y = 4.
 */
using UnityEngine;
[System.Serializable]
public class ForSpecCoin : UnityEngine.MonoBehaviour {
    public int value = 5;
    public int xp = 10;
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
        }
    }
    
    public virtual void Update ()
    {
        if (gc == null)
            UnityEngine.Debug.Log("can't find Main Camera");
        else {
            if (transform.position.y < 4) { 
                if (fc == null)
                    UnityEngine.Debug.Log("can't find frenziedcontrol");
                else {
                    if ((transform.position.z < -4) || (transform.position.z > 4))
                        gameObject.layer = 1;
                    // Example with the defaults: a coin at x = -1.5 calls ForCoinSpec(5, 10, 0);
                    // at x = 0 it calls ForCoinSpec(5, 10, 9).
                    if (transform.position.y < 0.0) {
                        if (transform.position.x < -1.2f) 
                            fc.ForCoinSpec(value,xp,0);
                        else
                            fc.ForCoinSpec(value,xp, 9);
                        Destroy(gameObject);
                    }
                }
            }
        }        

    }
}
