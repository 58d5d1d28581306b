/*
 * Prize that looks up FrenziedControl on the Main Camera in Start and, once it falls below y = 0,
 * calls IncSpecial with its mark and a side code, then destroys itself. Unlike the ordinary coin
 * it never touches the controller's coin count.
 */
using UnityEngine;
[System.Serializable]
public class Destroy_prize : UnityEngine.MonoBehaviour {
    public int mark = 11;
    private UnityEngine.GameObject gc;
    private FrenziedControl fc;
    public virtual void Start ()
    {
        gc =  UnityEngine.GameObject.Find("Main Camera");
        if (gc == null)
            UnityEngine.Debug.Log("can't find Main Camera");
        else {
            fc = (FrenziedControl) gc.GetComponent(typeof(FrenziedControl));
            if (fc == null)
                UnityEngine.Debug.Log("can't find FrenziedControl");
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
                    if ((transform.position.z < -4) || (transform.position.z > 4))
                        gameObject.layer = 1;
                    if (transform.position.y < 0.0) {
                        // An x below -1.2 sends +1 as the second argument; every other x,
                        // including exactly -1.2, sends 9.
                        if (transform.position.x < -1.2f) 
                            fc.IncSpecial(mark, +1);
                        else
                            fc.IncSpecial(mark, 9);
                        Destroy(gameObject);
                    }
                }
            }
        }        

    }
}
