/*
 * Bomb on a fixed fuse: it ignores its position, counts frame time from creation and, once more
 * than 1.5 seconds have passed, calls ForBomb on the FrenziedControl found on the Main Camera and
 * destroys itself.
 */
using UnityEngine;
[System.Serializable]
public class ForBomb : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioClip bomb_falling;
    public UnityEngine.AudioClip bomb_explode;
    
    private UnityEngine.GameObject gc;
    private FrenziedControl fc;
    /// <summary>
    /// Seconds accumulated since updates began; compared against 1.5 each frame.
    /// </summary>
    private float bt = 0.0f;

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
                bt = bt + Time.deltaTime;
                if (bt > 1.5) {
                    // The bomb is still destroyed after the fuse when no controller was found;
                    // only the ForBomb call is skipped.
                    if (fc == null) {
                        UnityEngine.Debug.Log("can't find frenziedcontrol");
                        Destroy(gameObject);
                    }
                    else {
                        fc.ForBomb();
                        Destroy(gameObject);
                    }
                }
        }        

    }
}
