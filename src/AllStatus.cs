/*
 * Runs a coin-drop game screen as a small state machine: Update switches the STATE value on
 * touches and OnGUI draws whatever that state shows. In PLAY, a touch that begins inside
 * e_click_produce_coin is mapped to a world point by GetCoinPosition and spawns r_coin. This
 * spends from a total coin count and a short burst allowance, both refilled over time in Update.
 * Once ten coins have dropped, RandomSpecialCoin may spawn a prize. CoinDestroy and SpecialPrize
 * call IncCoinRemain and IncSpecial when their objects fall, so the coin counts are shared with
 * those scripts.
 */
using UnityEngine;

[System.Serializable]
public class
AllStatus : MonoBehaviour
{
	/// <summary>
	/// Starts on INFO; any touch moves the screen to PLAY.
	/// </summary>
	private STATE s_current_state = STATE.INFO;
	public Texture2D t_coin_remain;
	public Texture2D t_coin_shop;
	public Texture2D t_free_coin;
	public Texture2D t_prizes;
	public Texture2D t_score;
	public Texture2D t_star_black;
	public Texture2D t_star_white;
	public Texture2D t_red_score;
	public Texture2D[] t_a_nums;
	public Texture2D[] t_a_prizes;
	public Transform r_coin;
	public Transform r_prize1, r_prize2, r_prize3, r_prize4, r_prize5, r_prize6;
	private UnityScript.Lang.Array a_prizesArray;
	int i_time_second;
	public GUISkin g_guiSkin;
	//single example game progress
	int i_special_coin_count;
	/// <summary>
	/// Number of dropped coins after which Update tries to spawn a special prize.
	/// </summary>
	int i_special_coin_occur_frequency = 10;
	/// <summary>
	/// Special prizes in play; RandomSpecialCoin spawns only while this is below 2, and IncSpecial
	/// lowers it.
	/// </summary>
	int i_special_on_desk = 0;
	int i_coin_remain = 999;
	/// <summary>
	/// Latch so the regeneration step adds one coin per 30-second cycle rather than on every frame
	/// of the second in which the countdown reads 0.
	/// </summary>
	bool b_coin_inc = true;
	bool b_collected_sides = false;
	int i_coin_reg_num;
	int i_coin_reg_const = 30;
	int i_wall_time_lasting = 3;
	int i_coin_given_every_day = 60;
	int i_coin_one_time_remain_const = 4;
	/// <summary>
	/// Burst allowance: up to 4 coins per burst, refilled 3 seconds after the last tap.
	/// </summary>
	int i_coin_one_time_remain = 4;
	float f_coin_one_time_remain_reg;
	int i_coin_extra_point = 1;
	/// <summary>
	/// GUI rectangles use a top-left origin and fit 800x480; Start replaces three of them for
	/// 320x480.
	/// </summary>
	Rect e_coin_shop = new Rect(0,120, 64, 64);
	Rect e_free_coin = new Rect(0,190, 64, 64);
	Rect e_score = new Rect(176, 0, 128, 32);
	Rect e_prizes = new Rect(416, 0, 64, 64);
	Rect e_click_produce_coin = new Rect(110, 130, 270, 150);
	
	// Use this for initialization
	public virtual void  Start (){
		// The order here fixes which prefab each probability band in RandomSpecialCoin returns.
		a_prizesArray = new UnityScript.Lang.Array(new object[]{r_prize1, r_prize2, r_prize3, r_prize4, r_prize5, r_prize6});
		// Screen sizes other than 320x480 keep the default rectangles.
		if (Screen.width == 800 && Screen.height == 480) {
			return;
		} else if (Screen.width == 320 && Screen.height == 480) {
			e_score = new Rect(96, 0, 128, 32);
			e_prizes = new Rect(256, 0, 64, 64);
			e_click_produce_coin = new Rect(100, 65, 150, 100);
		}
	}
	
	public void  OnGUI (){
		GUI.skin = g_guiSkin;
		if (s_current_state == STATE.INFO) {
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), t_free_coin);
			GUI.Label(new Rect(0,0,Screen.width, 100), "Welcome to xxx\nNice meeting you!");
		} else if (s_current_state == STATE.PLAY) {
			// Calls a Launch method on the current Android activity through JNI, so it works only
			// on Android.
			if(GUI.Button (new Rect (100,100,100,100), "launch")) {
				AndroidJavaClass jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				jo.Call("Launch");
			}
		} else if (s_current_state == STATE.COIN_SHOP) {
			
		} else if (s_current_state == STATE.PRIZES) {
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), t_a_prizes[0]);		
		}
	}
	
	public void Update () {
		GameObject guiTextObject = GameObject.Find ("GUI Text");
		// Replaces the debug text each frame; later steps append to it.
		guiTextObject.guiText.text = "time = " + Time.time + "\n" + "frameCount = " + Time.frameCount + "\n" + "captureFramerate = " + Time.captureFramerate + "\n";
		
		int tempX, tempY;
		// Every touch in the frame is handled in turn, and the state can change partway through:
		// in INFO the first touch moves to PLAY and a second touch in the same frame is handled as
		// PLAY.
		foreach (Touch touch in Input.touches) {
			if (s_current_state == STATE.INFO) {
				s_current_state = STATE.PLAY;
			} else if (s_current_state == STATE.PLAY) {
				if (touch.phase == TouchPhase.Began) {
					tempX = (int)touch.position.x;
					// Touch y grows upward but GUI rectangles grow downward, so y is flipped: with
					// height 480, touch y 400 becomes 80.
					tempY = (int)(Screen.height - touch.position.y);
					if (i_coin_one_time_remain > 0 && i_coin_remain > 0 && e_click_produce_coin.Contains (new Vector2(tempX, tempY))) {
						Vector3 tempP = this.GetCoinPosition (tempX, tempY);
						guiTextObject.guiText.text = guiTextObject.guiText.text + tempP;
						UnityEngine.Object.Instantiate (r_coin, tempP, Quaternion.identity);
						i_coin_remain = (i_coin_remain <= 0) ? 0 : (i_coin_remain - 1);
						i_coin_one_time_remain = (i_coin_one_time_remain <= 0) ? 0 : (i_coin_one_time_remain - 1);
						// The burst refill is timed from this last tap.
						f_coin_one_time_remain_reg = Time.time;
						i_special_coin_count = i_special_coin_count + 1;
					} else if (e_prizes.Contains(new Vector2(tempX, tempY))) {
						s_current_state = STATE.PRIZES;
					}
				}
			} else if (s_current_state == STATE.COIN_SHOP) {
				
			} else if (s_current_state == STATE.PRIZES) {
				if (touch.phase == TouchPhase.Began) {
					s_current_state = STATE.PLAY;
				}
			}
		}
		
		// The counter resets whether or not a prize is actually spawned.
		if (i_special_coin_count >= i_special_coin_occur_frequency) {
			Transform t = this.RandomSpecialCoin();
			if (t != null) {
				UnityEngine.Object.Instantiate (t, new Vector3(3,5,3), Quaternion.identity);
			}
			i_special_coin_count = 0;
		}
		
		i_time_second = (int)Time.time;
		// Countdown from 29 down to 0: t=29 gives 0 and t=30 gives 29.
		i_coin_reg_num = i_coin_reg_const - 1 - (i_time_second % i_coin_reg_const);
		if (b_coin_inc && i_coin_reg_num == 0) {
			i_coin_remain = i_coin_remain + 1;
			b_coin_inc = false;
		} else if (!b_coin_inc && i_coin_reg_num == 1) {
			b_coin_inc = true;
		}
		
		// Example: after a last tap at 10.0 s, the burst refills once Time.time passes 13.0.
		if ( i_coin_one_time_remain < i_coin_one_time_remain_const && Time.time > (f_coin_one_time_remain_reg + i_wall_time_lasting)) {
			i_coin_one_time_remain = i_coin_one_time_remain_const;
		}

		
		// GetInt returns 0 until OnApplicationPause has stored value1.
		guiTextObject.guiText.text = guiTextObject.guiText.text + PlayerPrefs.GetInt ("value1");
	}
	
	/// <summary>
	/// Unity calls this with true on pause and false on resume; both return the screen to INFO.
	/// </summary>
	public void OnApplicationPause(bool pause) {
		s_current_state = STATE.INFO;
		PlayerPrefs.SetInt("value1", 100);
		PlayerPrefs.SetFloat("value2", 44.555f);
	}

	/// <summary>
	/// Maps the rectangle linearly onto the drop area, with the top edge at x 8.65, the bottom at
	/// 3.25, the left edge at z 7.6 and the right at 0. Example: the centre (245,205) gives
	/// x=8.65-2.7=5.95 and z=3.8.
	/// </summary>
	public Vector3 GetCoinPosition(int x, int y) {
		//convert x,y to real coordinate
		float irX = 8.65f - (y - e_click_produce_coin.yMin)/(e_click_produce_coin.height)*5.4f;
		float irY = 5;
		float irZ = 7.6f - (x - e_click_produce_coin.xMin)/e_click_produce_coin.width*7.6f;
		return new Vector3(irX, irY, irZ);
	}
	
	public virtual void IncCoinRemain(int inc) {
		i_coin_remain = i_coin_remain + inc;
	}
	
//	0 for wrong coin, 1 for correct coin
	public virtual void IncSpecial(int si) {
		i_special_on_desk = i_special_on_desk - 1;
		if (si != 0) {
			i_coin_remain = i_coin_remain + (this.i_coin_extra_point*10);
		}
		i_special_coin_count = 0;
	}
	
	/// <summary>
	/// Uses cumulative bands of Random.value: up to 0.2 gives prize 0 (20%), then 1, 2 (10% each),
	/// 3, 4 and 5 (20% each). The on-desk count rises before the choice.
	/// </summary>
	public virtual Transform RandomSpecialCoin() {
		if (i_special_on_desk < 2 && Random.value <= 1f) {
			i_special_on_desk = i_special_on_desk + 1;
			float tempR = Random.value;
			if (tempR <= 0.2f) {
				return (Transform)a_prizesArray[0];
			} else if (tempR <= 0.3f) {
				return (Transform)a_prizesArray[1];
			} else if (tempR <= 0.4f) {
				return (Transform)a_prizesArray[2];
			} else if (tempR <= 0.6f) {
				return (Transform)a_prizesArray[3];
			} else if (tempR <= 0.8f) {
				return (Transform)a_prizesArray[4];
			} else if (tempR <= 1f) {
				return (Transform)a_prizesArray[5];
			}
		}
		return null;
	}
}//
