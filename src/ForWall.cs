/*
 * Wall that rises, holds for a time supplied by FrenziedControl, sinks, and then calls
 * ResetWallExist(false) before destroying itself. Awake reads the hold time once; Update moves the
 * wall at 2 units per second and writes a status string to the controller's log field every frame.
 */
using UnityEngine;
[System.Serializable]
public class ForWall : UnityEngine.MonoBehaviour {
    private UnityEngine.GameObject gc;
    private FrenziedControl fc;
    /// <summary>
    /// Hold time in seconds; it stays at 3 if the controller is missing at Awake, though Update
    /// then only logs.
    /// </summary>
    private int timelast = 3;
    private float timelastrec;
    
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
                timelast = fc.GetWallTimeLasting();
                timelastrec = 0;
                fc.log = "In Wall timelast = " + timelast;
            }
        }
    }
    
    public virtual void Update ()
    {
        if (gc == null)
            UnityEngine.Debug.Log("can't find Main Camera");
        else {
            if (fc == null)
                UnityEngine.Debug.Log("can't find frenziedcontrol");
            else {                
                if ((transform.position.y < 0) && (timelastrec < timelast)) {
                    transform.Translate(0, 2.0f * Time.deltaTime,0); 
                    fc.log = "In Wall moving up timelast=" + timelast + " rec=" + timelastrec;
                }
                else {
                    // The timer advances only once the rise has ended, so a wall starting at y =
                    // -4 climbs for about 2 seconds before counting. While sinking, y is below 0
                    // again but the timer test fails, so this branch keeps running.
                    timelastrec += Time.deltaTime;
                    fc.log = "In Wall lasting=" + timelast + " rec=" + timelastrec;
                }
            
                if (timelastrec > timelast) { 
                    transform.Translate(0, -2.0f * Time.deltaTime,0);
                    fc.log = "In Wall moving down=" + timelast + " rec=" + timelastrec;
                }
                // Example: with timelast 3 the wall sinks from about y = 0 to below -10 in roughly
                // 5 seconds before it is removed.
                if ((transform.position.y < -10) && (timelastrec > timelast) ) {
                        fc.ResetWallExist(false);
                        Destroy(gameObject);
                }
            }
        }        

    }
}
