/*
 * Drives a single-screen coin-dropping game. Update turns touches (or, off Android, mouse clicks
 * and keys) into coin drops, screen changes and list scrolling, and OnGUI draws the screens in a
 * fixed 480x800 design space that a scale matrix stretches to the device. Other scene objects
 * report collected coins, specials, prize parts and bombs through the public methods further down,
 * which update the shared balance, level progress, XP and prize counts.
 * CalculatePrizeRelatedConfig turns prize counts and level into the gameplay limits and is rerun
 * whenever those inputs change. Start restores state from PlayerPrefs and credits coins earned
 * while away through the Java activity, and the pause and quit handlers write the state back;
 * s_current_state picks both the drawn screen and the input handling.
 */
using UnityEngine;

[System.Serializable]
public class FrenziedControl : MonoBehaviour {
	
	//enviroment relevant
	private string				gameName			= "熊猫猎金者";
	/// <summary>
	/// Horizontal scale from the 480-wide design space to the screen, set in Awake; touch x is
	/// divided by it to get design units.
	/// </summary>
	private float				guiRatio			= 1f;
	/// <summary>
	/// Vertical counterpart for the 800-high design space; a 1920-pixel-high screen gives 2.4.
	/// </summary>
	private float				guiRatioH			= 1f;
	
	/// <summary>
	/// Default skin for OnGUI labels; the INFO screen swaps in guiSkinBig only for its title.
	/// </summary>
	public GUISkin				guiSkin;
	
	// our texures
	public GUISkin				guiSkinBig;
	private Vector3				GUIsF;					// this is the vector used to scale the matrix
	private float				sWidth;					// this will be used to calc the scaling vector
	/// <summary>
	/// Built once in Start from GUIsF, so it reflects the screen size Awake measured.
	/// </summary>
	private Matrix4x4			trsMatrix;				// this is the matrix used to scale the display
	
	/// <summary>
	/// Full design canvas, used by every full-screen background and overlay.
	/// </summary>
	private Rect				e_t_background		= new Rect(0, 0, 480, 800);
	/// <summary>
	/// Top 267 design pixels where the panda face is drawn; the rolling eyes are clipped to a band
	/// inside it.
	/// </summary>
	private Rect				e_t_normal_b		= new Rect(0, 0, 480, 267);
	
	public Camera cam;
	
	public Texture2D t_clear_ground;
	public Texture2D t_background;
	public Texture2D t_bottom_background;
	public Texture2D t_leftlight;
	public Texture2D t_rightlight;
	public Texture2D[] t_rolleyes;
	public Texture2D[] t_sideslight;
	/// <summary>
	/// Frame index into t_sideslight, cycled 0, 1, 2 by CalledForTexiao about every tenth of a
	/// second.
	/// </summary>
	private int 				whichsideslight;
	
	/// <summary>
	/// Top y of the rolling eye strips; IncCoinRemain resets it to 133 and Update scrolls it down
	/// to -203, where the seventh tile sits exactly in the 133..189 window.
	/// </summary>
	private int					i_roll_to_top		//rolleyes move 
		= 133;
	/// <summary>
	/// Reel results 0..5 chosen in IncCoinRemain; they pick the last eye tile on each side and,
	/// when equal, the payout in Update.
	/// </summary>
	private int					i_left_r;
	private int					i_right_r;
	
	/// <summary>
	/// Set by IncCoinRemain for pos -1 (left) and pos 1 (right); both true starts the eye roll, and
	/// Update clears both after the roll pays out.
	/// </summary>
	private bool[]				lightMark			= new bool[2];		// two light
	private Rect				e_lightleft			= new Rect(0, 623, 240, 33);
	private Rect				e_lightright		= new Rect(240, 623, 240, 33);
	/// <summary>
	/// Area for the animated side lights drawn while b_prize_sides is true.
	/// </summary>
	private Rect				e_sideslight		= new Rect(0, 393, 480, 257);
	
	public Texture2D[] 			t_which_coin;
	/// <summary>
	/// Selected drop coin, 0, 1 or 2; choose_cost holds the matching price of 1, 5 or 10 coins.
	/// </summary>
	private int					i_choose_coin;		// this time bigger
	
	public Texture2D 			t_normal_b;			//"normal_big_face.png
	public Texture2D 			t_sad_b;			//"sad_big_face.png
	public Texture2D 			t_scary_b;			//"scary_big_face.png
	public Texture2D[] 			t_star_b;			//"star_big_face0.png
	public Texture2D 			t_roll_b;			//"roll_big_face.png
	/// <summary>
	/// Toggled between 0 and 1 only while a coin effect is still counting.
	/// </summary>
	private int					i_star_b;			//star frame
	public Texture2D 			t_waiting_b;
	
	/// <summary>
	/// SCARY and ROLL are not overridden by the drop, prize and sad-face updates, so they run their
	/// course.
	/// </summary>
	private PANDA 				i_panda_face 		= PANDA.NORMAL; // panda face
	/// <summary>
	/// Seconds since the face last changed; Update adds Time.deltaTime every frame and times the
	/// face's return to NORMAL or WAITING from it.
	/// </summary>
	private float				f_panda_face;
	
	/// <summary>
	/// Audio children found by name in Start; every play of these three checks for null first.
	/// </summary>
	private Transform			r_coin_remain_audio;//coin remain audio
	private Transform			r_click_ui_audio;	//when user click ui audio
	private Transform 			r_get_coin_happy;	//audio when get new coin
	/// <summary>
	/// Sound toggle flipped on the INFO screen and read by other objects through AudioSetting. It
	/// is not written to PlayerPrefs, so each launch starts with sound on.
	/// </summary>
	private bool				b_audio_play 		= true;
	
	
	public Texture2D 			t_coin_shop_show;	//coin_shop
	public Texture2D 			t_free_coin_show;	//free coin
	
	
	/////////////////////////////////////////////////////
	
	public Texture2D[] 			t_coin_remain;		//"coin_remain.png" 0 red 1 blue
	private int					which_coin_remain;	//0 red 1 blue
	
	public Texture2D 			t_free_coin;
	public Texture2D 			t_level;			//'level.png'
	public Texture2D 			t_panda_blue;		//'panda_blue.png'
	public Texture2D 			t_panda_red;		//'panda_red.png'
	public Texture2D 			t_papaya;			//'papayaxp.png'
	public Texture2D 			t_prize_shop;		//'prize_shop.png'
	public Texture2D 			t_seconds;			//'seconds.png'
	public Texture2D 			t_slide;			//'slide.png'
	public Texture2D 			t_slide2;			//'slide_2.png'
	public Texture2D[] 			t_ynums;			//"ynums.png
	public Texture2D[] 			t_rnums;			//"rnums.png
	public Texture2D[] 			t_snums;			//"snums.png
	
	public Texture2D 			t_tap_here;			//'tap_here.png'
	/////////////////////////////////////////////////////
	
	public GUISkin 				g_guiSkin;
	
	public Texture2D 			t_trans_black;		//"trans_black.png'
	public Texture2D 			t_voiceOn;			//"voice_on.png'
	public Texture2D 			t_voiceOff;			//"voice_off.png'
	public Texture2D 			t_continue;			//"continue.png'
	public Texture2D 			t_quit;				//"quit.png'
	
	/// <summary>
	/// Drawn with the on or off icon and then reused as an invisible button on the INFO screen.
	/// </summary>
	private Rect				e_voiceRect			= new Rect(430, 0, 50, 50);
	private Rect				e_continueRect		= new Rect(130, 570, 220, 100);
	
	private Rect				e_coin_remain		= new Rect(7, -11, 134, 110);
	/// <summary>
	/// Hundreds, tens and units cells of the balance display.
	/// </summary>
	private Rect				e_coin_remain_2		= new Rect(12, 50, 35, 40);
	private Rect				e_coin_remain_1		= new Rect(46, 50, 35, 40);	
	private Rect				e_coin_remain_0		= new Rect(80, 50, 35, 40);
	private Rect				e_ynums_1			= new Rect(100, 17, 18, 20);//panda health
	private Rect				e_ynums_0			= new Rect(115, 17, 18, 20);
	/// <summary>
	/// Level icon; the level digits use the e_snums cells to its right.
	/// </summary>
	private Rect				e_level				= new Rect(175, 10, 35, 35);
	private Rect				e_snums_2			= new Rect(240, 13, 30, 30);//current level
	private Rect				e_snums_1			= new Rect(270, 13, 30, 30);
	private Rect				e_snums_0			= new Rect(300, 13, 30, 30);
	private Rect				e_slide				= new Rect(140, 35, 200, 30);
	private Rect				e_panda_red_3		= new Rect(160, 60, 40, 30);
	private Rect				e_panda_red_2		= new Rect(200, 60, 40, 30);
	private Rect				e_panda_red_1		= new Rect(240, 60, 40, 30);
	private Rect				e_panda_red_0		= new Rect(280, 60, 40, 30);
	/// <summary>
	/// Slots for the four free-drop markers; the first i_coin_one_time_remain are drawn red and the
	/// rest blue. The separate e_panda_red_0..3 rects hold the same positions in reverse order.
	/// </summary>
	private Rect[] 				e_panda_red			//panda red occurs sequence
		= new Rect[]{new Rect(160, 60, 40, 30), new Rect(200, 60, 40, 30), new Rect(240, 60, 40, 30), new Rect(280, 60, 40, 30)};
	private Rect				e_free_coin			= new Rect(10, 70, 125, 115);//free coin produce interval
	private Rect				e_free_coin_click	= new Rect(10, 100, 125, 80);//free coin produce interval
	private Rect				e_papaya			= new Rect(0, 185, 70, 70);//papaya
	/// <summary>
	/// Prize shop panel; e_prizes and e_coin_shop below are the tap areas inside it.
	/// </summary>
	private Rect				e_prize_shop		= new Rect(345, 0, 135, 212);
	private Rect				e_choose_coin		= new Rect(400, 222, 60, 60);
	
	private Rect				e_prizes			= new Rect(360, 32, 100, 60);
	private Rect				e_coin_shop			= new Rect(360, 135, 100, 70);
	
	/// <summary>
	/// Quit dialog image; its yes and no tap areas are fixed rects in Update.
	/// </summary>
	private Rect				e_quit				= new Rect(60, 400, 360, 175);
	
	////////////////////////////////////////////////////////////////////
	
	public Texture2D[] 			texiao_level_up;
	public Texture2D[] 			texiao_prize;
	public Texture2D[] 			texiao_bomb;
	
	/// <summary>
	/// Area for the prize and level-up frame animations.
	/// </summary>
	private Rect				e_texiao2			= new Rect(0, 350, 512, 512);
	
	private Rect				e_bomb				= new Rect(-16, 130, 512, 512);
	
	/// <summary>
	/// Frame counters start past their last frame (20 and 10), so no effect plays until ForBomb, a
	/// prize or a level-up resets one to 0.
	/// </summary>
	private int					texiao_coin_num 	= 20;
	private int					texiao_bomb_num 	= 10;
	
	/// <summary>
	/// Mark 6 keeps marks 4 and 5 from being set until CalledForTexiao clears it back to 0 after
	/// both counters finish.
	/// </summary>
	private int					texiao_coin_mark;// 0 no coin; 1 plus coin; 4 prize; 5 level up; 6 bomb
	
	////////////////////////////////////////////////////////////////////
	
	// prize page
	public Texture2D[] 			t_singleprize;
	
	public Texture2D 			t_LINE;
	
	public Texture2D 			t_prizeBG;
	
	public Texture2D 			t_prizeCollection;
	
	public Texture2D 			t_prizeShow;
	
	public Texture2D 			t_prizeSell;
	
	public Texture2D 			t_prizeBuy;
	
	public Texture2D			t_prizes_clicked;

	public Texture2D			t_prizes_notclicked;
	
	/// <summary>
	/// Scroll offset of the first prize row in design units, clamped to -300..100 while dragging.
	/// </summary>
	private int					i_dis_to_top		= 50;
	
	/// <summary>
	/// Row pitch of the prize grid: an 85-pixel tile, a 30-pixel count label and a separator.
	/// </summary>
	private int					i_row_dis			= 150;
	
	/// <summary>
	/// Highlighted cell of the prize grid, set from taps in Update; the row picks the prize set and
	/// column 4 is the set-summary cell.
	/// </summary>
	private int					i_hl_row// highlightrow num
		;
	
	private int					i_hl_col// highlightcol num
		;
	
	/// <summary>
	/// Screen-pixel y where the current drag began, not design units.
	/// </summary>
	private int					i_start_y;
	
	/// <summary>
	/// Scroll offset captured at drag start; Moved events offset from it rather than accumulating.
	/// </summary>
	private int					i_dis_to_top_last;
	
	// transform
	public Transform			r_coin;
	public Transform			r_coin_big;
	public Transform			r_coin_spec;
	public Transform			r_coin_wall;
	public Transform			r_coin_xp;
	public Transform			r_coin_5;
	public Transform			r_coin_10;
	public Transform			r_shetou;
	public Transform			r_wall;				//bamboo wall
	/// <summary>
	/// Guards against a second bamboo wall; set by ForCoinWall and cleared only through
	/// ResetWallExist.
	/// </summary>
	private bool 				r_wall_exist;

	//prize transform
	public Transform[] 			r_prizes;
	public Transform			r_giant_coin;		//golden coin
	
	public Transform			r_bomb;				//bomb
	private bool				r_bomb_exist;
	
	// time
	private int					i_time_second;
	
	/// <summary>
	/// Time of the last CalledForTexiao tick; ticks run at most every 0.1 s.
	/// </summary>
	private float				i_time_second_for_texiao;
	
	// most relevant filed
	private int					i_special_coin_occur_frequency // control the occur of special coin
		= 30;
	
	/// <summary>
	/// Owned counts of the four parts of prize set 1; the smallest of the four is the number of
	/// complete sets. Sets 2 to 6 below use the same layout.
	/// </summary>
	private int[]				i_a_prize1
		= new int[4];

	/// <summary>
	/// Seconds the side lights stay on after a special drop; recomputed by
	/// CalculatePrizeRelatedConfig.
	/// </summary>
	private int					i_collected_sides
		= 10;
	
	private int[]				i_a_prize2			
		= new int[4];

	/// <summary>
	/// Wall duration in seconds, read by other objects through GetWallTimeLasting.
	/// </summary>
	private int					i_wall_time_lasting
		= 15;
	
	private int[]				i_a_prize3			
		= new int[4];

	/// <summary>
	/// Cap for free coins: online regeneration and the offline credit stop adding once the balance
	/// reaches it.
	/// </summary>
	private int					i_coin_given_every_day
		= 60;
	
	private int[]				i_a_prize4			
		= new int[4];
	
	/// <summary>
	/// Seconds per free coin while playing, 45 minus bonuses and floored at 15.
	/// </summary>
	private int					i_coin_reg_const
		= 45;
	
	private int[]				i_a_prize5			
		= new int[4];

	private int					i_coin_extra_point	= 0 // "how many extra points you'll got with blue coins"
		;
	private int[]				i_a_prize6		
		= new int[4];
	
	/// <summary>
	/// True for each set with at least one complete set; OnGUI draws column 4 of that row as
	/// clicked or not clicked from it.
	/// </summary>
	private bool[]				prizeslock			= new bool[6];
	
	private int					i_your_level_count	//"the value to detect whether you are upgraded"
		= 0;
	
	private int					i_current_level_needing	//50+your_current_level*25
		= 50;
	
	private int					i_your_current_level
		= 0;

	/// <summary>
	/// Total XP; grows with every level-progress increase, is never reset here, and is sent to Java
	/// on pause.
	/// </summary>
	private int					i_your_xp
		= 0;
	
	// area to click
	private Rect				e_click_produce_coin	
		= new Rect(100, 200, 280, 180);
	
	// state
	private STATE				s_current_state
		= STATE.INFO;
	
	/// <summary>
	/// Reset to 0 when a special drops, on level-up, and on each collected part outside the sad
	/// case.
	/// </summary>
	private int					i_special_coin_count//the count to record how many coins up till now
		= 0;
	
	/// <summary>
	/// Raised when a special or prize is spawned and lowered by the For* and IncSpecial callbacks;
	/// RandomSpecialCoin spawns nothing while it is 4 or more.
	/// </summary>
	private int					i_special_on_desk//how many special coin are on the desk
		= 0;
	
	/// <summary>
	/// Real balance; i_coin_remain_show trails it for the counting-up display.
	/// </summary>
	private int					i_coin_remain
		= 58;
	
	/// <summary>
	/// Displayed balance; CalledForTexiao raises it by one per tick toward i_coin_remain and snaps
	/// it down at once.
	/// </summary>
	private int					i_coin_remain_show
		= 88;
	
	/// <summary>
	/// Latch so regeneration adds only one coin per cycle; cleared on the add and re-armed when the
	/// countdown reads 1.
	/// </summary>
	private bool				b_coin_inc			
		= true;
	
	/// <summary>
	/// Seconds left until the next free coin, 0 when the balance is at or above the cap.
	/// </summary>
	private int					i_coin_reg_num;
	
	/// <summary>
	/// Each drop takes one; Update refills it to 4 three seconds after the last drop.
	/// </summary>
	private int					i_coin_one_time_remain	//how many free coins on the desk
		= 4;
	
	/// <summary>
	/// Time of the last drop, the start of that 3-second refill wait.
	/// </summary>
	private float				f_coin_one_time_remain_reg;
	
	private bool				b_show_tap_here		//if true show tap here
		= true;
	
	/// <summary>
	/// Every Java call in this class checks jo for null first, falling back to Application.Quit or
	/// skipping the call.
	/// </summary>
	private AndroidJavaObject 	jo; //call java code
	
	/// <summary>
	/// Time of the last pause, saved to PlayerPrefs and handed to GetFreeCoinsYMDHM to credit coins
	/// earned while away.
	/// </summary>
	private int					last_year;
	private int					last_month;
	private int					last_day;
	private int					last_hour;
	private int					last_minutes;
	
	/// <summary>
	/// Round-tripped through PlayerPrefs together with the rest of the state.
	/// </summary>
	private int					free_year;
	private int					free_month;
	private int					free_day;
	
	/// <summary>
	/// Speed of r_shetou along x in units per second; Update flips its sign at the 12.4 and 17
	/// limits.
	/// </summary>
	private float				f_direction			= 3;
	
	/// <summary>
	/// Found in Start on the object named "debug".
	/// </summary>
	private GUIText				gui;
	
	// bomb
	private GameObject 			r_force;

	/// <summary>
	/// While true, r_force rises at 10 units per second until it passes y 5.5 and is reset to y
	/// -10.
	/// </summary>
	private bool				r_force_processing;		// if the bomb is working
	
	/// <summary>
	/// Seconds since the last bomb, counted up until 30; starting at 15 makes the first bomb
	/// possible 15 seconds into play.
	/// </summary>
	private float				r_force_processingcount	// work what time
		= 15;
	
	/// <summary>
	/// Kept by IncCoinsCount and DecCoinsCount; above 80 it can trigger a bomb.
	/// </summary>
	private int					i_coins_count;
	
	//prize upgrading
	private float				f_prize_sides		// continue time for the coins to dro
		= 60;
	
	/// <summary>
	/// True while the side lights are lit; drops at the sides count only then (the pos 9 and co 9
	/// paths).
	/// </summary>
	private bool				b_prize_sides;
	
	// log what happened on the screen
	public string 				log;
	
	/// <summary>
	/// Pending shower waves; each CalledForCoinShower call spends one wave on five coins.
	/// </summary>
	private int 				coin_shower;
	
	private float 				coin_showerf;
	
    /// <summary>
    /// Last touch or click position in 480x800 design units.
    /// </summary>
    public int x, y;
	
	/// <summary>
	/// Price of one drop for the selected coin type: 1, 5 or 10.
	/// </summary>
	private int 				choose_cost			= 1;
	
	/// <summary>
	/// Derives the design-to-screen scale before Start builds the GUI matrix, and fetches the
	/// current Android activity for the Java calls. Example: a 1080x1920 screen gives guiRatio 2.25
	/// and guiRatioH 2.4, so GUIsF is (2.25, 2.4, 1).
	/// </summary>
	public void Awake(){
        // 屏幕适配逻辑
        sWidth = Screen.height;
        guiRatioH = sWidth / 800;
        sWidth = Screen.width;
        guiRatio = sWidth / 480;

        // 当前java
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // 绑定了jar插件的类
        if (jc != null) jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        GUIsF = new Vector3(guiRatio, guiRatioH, 1);
        }
	// Use this for initialization
	public void Start () {
		// Restores saved state and credits offline coins; it runs after Awake, so GUIsF and jo are
		// ready. CalculatePrizeRelatedConfig must run after the prize counts and level load and
		// before the offline credit, because it rederives the free-coin cap the credit is clamped
		// to.
		r_force				= GameObject.Find("force");
		
		gui					= (GUIText)GameObject.Find("debug").GetComponent(typeof(GUIText));
		
		// Scale matrix that maps the design rects in OnGUI onto the real screen.
		trsMatrix			= Matrix4x4.TRS (Vector3.zero,Quaternion.identity,GUIsF);
		
		// A screen smaller than 480x800 in either axis ends the game, through Java's EndGame when
		// the activity exists, else Application.Quit.
		if (Screen.width < 480 || Screen.height < 800){
			if (jo != null)jo.Call("EndGame");
			else Application.Quit();
		}
		
		int i = 0;

        // Loaded derived values are overwritten by CalculatePrizeRelatedConfig below;
        // i_collected_sides keeps its loaded value unless a complete set of prize 2 exists.
        i_special_coin_occur_frequency = (PlayerPrefs.GetInt("i_special_coin_occur_frequency", 30));

        i = 0;
        // Each set is stored as four keys, i_a_prize1_0 to i_a_prize1_3 and so on, defaulting to
        // 0.
        for (; i < 4; i++) i_a_prize1[i] = PlayerPrefs.GetInt("i_a_prize1_" + i, 0);

        i_collected_sides = (PlayerPrefs.GetInt("i_collected_sides", 10));

        i = 0;
        for (; i < 4; i++) i_a_prize2[i] = PlayerPrefs.GetInt("i_a_prize2_" + i, 0);

        i_wall_time_lasting = (PlayerPrefs.GetInt("i_wall_time_lasting", 15));

        i = 0;
        for (; i < 4; i++) i_a_prize3[i] = PlayerPrefs.GetInt("i_a_prize3_" + i, 0);

        i_coin_given_every_day = (PlayerPrefs.GetInt("i_coin_given_every_day", 60));

        i = 0;
        for (; i < 4; i++) i_a_prize4[i] = PlayerPrefs.GetInt("i_a_prize4_" + i, 0);

        i_coin_reg_const = (PlayerPrefs.GetInt("i_coin_reg_const", 45));

        i = 0;
        for (; i < 4; i++) i_a_prize5[i] = PlayerPrefs.GetInt("i_a_prize5_" + i, 0);

        i_coin_extra_point = PlayerPrefs.GetInt("i_coin_extra_point", 0);

        i = 0;
        for (; i < 4; i++) i_a_prize6[i] = PlayerPrefs.GetInt("i_a_prize6_" + i, 0);

        i_your_level_count = PlayerPrefs.GetInt("i_your_level_count", 0);
		
		i_your_current_level = PlayerPrefs.GetInt("i_your_current_level", 0);
		
		i_your_xp = PlayerPrefs.GetInt("i_your_xp", 0);
		
		// A first run starts with 58 coins; off Android the balance is replaced with 9999, which
		// the three-digit display shows as 999.
		i_coin_remain = (PlayerPrefs.GetInt("i_coin_remain", 58));
		// 非安卓平台（调试运行）时给足金币
        if (Application.platform != RuntimePlatform.Android) i_coin_remain = 9999;

        // The display starts equal to the balance, so no count-up plays on launch.
        i_coin_remain_show = i_coin_remain;
		
		// Read without defaults, so a first run passes zeros to GetFreeCoinsYMDHM.
		last_year						= PlayerPrefs.GetInt("last_year");
		
		last_month						= PlayerPrefs.GetInt("last_month");
		
		last_day						= PlayerPrefs.GetInt("last_day");
		
		last_hour						= PlayerPrefs.GetInt("last_hour");
		
		last_minutes					= PlayerPrefs.GetInt("last_minutes");
		
		// Loaded rather than recomputed, so it keeps the value saved at the last level-up.
		i_current_level_needing			= PlayerPrefs.GetInt("i_current_level_needing", 50);
		
		free_year						= PlayerPrefs.GetInt("free_year", 0);
		
		free_month						= PlayerPrefs.GetInt("free_month", 0);
		
		free_day						= PlayerPrefs.GetInt("free_day", 0);
		
		CalculatePrizeRelatedConfig();
		
		int incCoin = 0;
		
		if (jo != null){
			// Java reports how many free coins accrued since the saved timestamp.
			incCoin = jo.Call<int>("GetFreeCoinsYMDHM", new[]{last_year, last_month, last_day, last_hour, last_minutes});
			// The credit is clamped to the cap without lowering a balance already above it. With
			// cap 60: 50 + 20 gives 60, 80 + 5 keeps 80, 30 + 10 gives 40.
			if (incCoin + i_coin_remain > i_coin_given_every_day){
				i_coin_remain = i_coin_remain <= i_coin_given_every_day ? i_coin_given_every_day : i_coin_remain;
			}
			else
				i_coin_remain += incCoin;
			// Synced so the offline credit appears at once instead of counting up.
			i_coin_remain_show				= i_coin_remain;
		}
		
		// Looked up by child name; a missing child leaves the field null, which the play calls
		// check.
		r_coin_remain_audio				= transform.Find("coin_remain_audio");
		
		r_click_ui_audio				= transform.Find("click_ui_audio");
		
		r_get_coin_happy				= transform.Find("get_coin_happy");
	}
	
	/// <summary>
	/// Draws the current screen in design units, because GUI.matrix is set first. Layers go
	/// background, panda face, bottom background, lights, then the state's screen, with two
	/// explicit camera renders between them. It runs for each GUI event, so it can run several
	/// times per frame, and the PRIZES and COIN_SHOP2 screens change game state inside it.
	/// </summary>
	public void OnGUI(){		
		// begin our rendering
		GUI.matrix = trsMatrix;
		
		// set the skin
		GUI.skin = guiSkin;
		
		// background
		GUI.DrawTexture(e_t_background, t_background);
		
		// Renders cam at this point of the GUI pass, after the background.
		cam.Render();
        switch (i_panda_face){
		   case PANDA.SAD:
				GUI.DrawTexture(e_t_normal_b, t_sad_b);
				break;
			case PANDA.SCARY:
				GUI.DrawTexture(e_t_normal_b, t_scary_b);
				break;
			case PANDA.STAR:
				GUI.DrawTexture(e_t_normal_b, t_star_b[i_star_b]);
				break;
			case PANDA.WAITING:
				GUI.DrawTexture(e_t_normal_b, t_waiting_b);
				break;
			case PANDA.ROLL:
				// ROLL face: each eye column is a strip of seven 56-pixel tiles starting at
				// i_roll_to_top, and a tile is drawn only when it overlaps the window y 133..189.
				// Example: at 100 the first tile spans 100..156 and the second 156..212, so both
				// are drawn, while the third starts at 212 and is skipped.
				if (i_roll_to_top + 56 > 133 && i_roll_to_top < 189){
					GUI.DrawTexture(new Rect(170, i_roll_to_top, 59, 56), t_rolleyes[0]);
					GUI.DrawTexture(new Rect(248, i_roll_to_top, 59, 56), t_rolleyes[2]);
				}
				if (i_roll_to_top + 112 > 133 && i_roll_to_top + 56 < 189){
					GUI.DrawTexture(new Rect(170, i_roll_to_top + 56, 59, 56), t_rolleyes[1]);
					GUI.DrawTexture(new Rect(248, i_roll_to_top + 56, 59, 56), t_rolleyes[0]);
				}
				if (i_roll_to_top + 168 > 133 && i_roll_to_top + 112 < 189){
					GUI.DrawTexture(new Rect(170, i_roll_to_top + 112, 59, 56), t_rolleyes[2]);
					GUI.DrawTexture(new Rect(248, i_roll_to_top + 112, 59, 56), t_rolleyes[3]);
				}
				if (i_roll_to_top + 224 > 133 && i_roll_to_top + 168 < 189){
					GUI.DrawTexture(new Rect(170, i_roll_to_top + 168, 59, 56), t_rolleyes[3]);
					GUI.DrawTexture(new Rect(248, i_roll_to_top + 168, 59, 56), t_rolleyes[1]);
				}
				if (i_roll_to_top + 280 > 133 && i_roll_to_top + 224 < 189){
					GUI.DrawTexture(new Rect(170, i_roll_to_top + 224, 59, 56), t_rolleyes[4]);
					GUI.DrawTexture(new Rect(248, i_roll_to_top + 224, 59, 56), t_rolleyes[5]);
				}
				if (i_roll_to_top + 336 > 133 && i_roll_to_top + 280 < 189){
					GUI.DrawTexture(new Rect(170, i_roll_to_top + 280, 59, 56), t_rolleyes[5]);
					GUI.DrawTexture(new Rect(248, i_roll_to_top + 280, 59, 56), t_rolleyes[4]);
				}
				if (i_roll_to_top + 392 > 133 && i_roll_to_top + 336 < 189){
					// The seventh tile shows the reel results; at the final offset -203 it spans
					// exactly 133..189, and the sixth ends at 133 and fails the strict test.
					GUI.DrawTexture(new Rect(170, i_roll_to_top + 336, 59, 56), t_rolleyes[i_left_r]);
					GUI.DrawTexture(new Rect(248, i_roll_to_top + 336, 59, 56), t_rolleyes[i_right_r]);
				}
				// The roll face is drawn after the strips, so it lies over them.
				GUI.DrawTexture(e_t_normal_b, t_roll_b);
				break;
			default:
				GUI.DrawTexture(e_t_normal_b, t_normal_b);
				break;
		}
		
		// draw bottom_background
		GUI.DrawTexture(e_t_background, t_bottom_background);
		
		// left light and right light
		if (lightMark[0])
			GUI.DrawTexture(e_lightleft, t_leftlight);
		
		if (lightMark[1])
			GUI.DrawTexture(e_lightright, t_rightlight);
		
		// Animated side lights, frame chosen by whichsideslight.
		if (b_prize_sides)
			GUI.DrawTexture(e_sideslight, t_sideslight[whichsideslight]);
		
		// Renders this object's own Camera component the same way, after the lights.
		GetComponent<Camera>().Render();
		
		int i = 0;
		int j = 0;
		// Each case draws one screen; input for these states is handled in Update.
		switch (s_current_state){
    	case STATE.INFO:
			
			// Dims the scene behind the welcome text.
			GUI.DrawTexture(e_t_background, t_trans_black);
			
			if (b_audio_play) GUI.DrawTexture(e_voiceRect, t_voiceOn);
			
			else GUI.DrawTexture(e_voiceRect, t_voiceOff);
			
			// Big skin for the title only; the normal skin is restored before the next label.
			GUI.skin = guiSkinBig;
			
			GUI.Label(new Rect(0, 0, 480, 300), "欢迎来到\n" + gameName + "\n");
			
			GUI.skin = guiSkin;
			
			// The offline rate is fixed text; the online rate and cap come from the values
			// CalculatePrizeRelatedConfig derives.
			GUI.Label(new Rect(0, 20, 440, 660), "您现在拥有 " + i_coin_remain + " 金币!" 
			
						  + "\n\n免费金币产生频率:"
						  
						  + "\n不在线: " + 10 + "分钟"
						  
						  + "\n在线时: " + i_coin_reg_const + "秒 "
						  
						  + "\n\n免费金币产生上限: " + i_coin_given_every_day + " 金币"
						  
						  + "\n您可以通过升级和收集奖励"
					 
					      + "\n来提高这一上限"
					
					);
			
			// Continue goes to PLAY; Update ignores input on INFO, so these GUI buttons and Escape
			// are the only ways off this screen.
			if (GUI.Button(e_continueRect, t_continue)){
				if (b_audio_play && r_click_ui_audio != null)
					r_click_ui_audio.audio.Play();
				
				s_current_state = STATE.PLAY;
			}
			
			// Empty-label button over the voice icon. The click sound is checked before the flip,
			// so it plays only when turning sound off.
			if (GUI.Button(e_voiceRect, string.Empty)){
				if (b_audio_play && r_click_ui_audio != null)
					r_click_ui_audio.audio.Play();
				
				if (b_audio_play)
					b_audio_play = false;
				else
					b_audio_play = true;
			}
			// Re-shows the tap hint for the next PLAY visit.
			b_show_tap_here = true;
	    	break;
    	case STATE.PLAY:
			// The balance panel alternates red and blue through which_coin_remain when coins are
			// low.
			GUI.DrawTexture(e_coin_remain, t_coin_remain[which_coin_remain]);
			
			// Digits come from i_coin_remain_show modulo 10, so only the last three show: 1234 is
			// drawn as 234.
			GUI.DrawTexture(e_coin_remain_2, t_rnums[(i_coin_remain_show / 100) % 10]);
			
			GUI.DrawTexture(e_coin_remain_1, t_rnums[(i_coin_remain_show / 10)	% 10]);
			
			GUI.DrawTexture(e_coin_remain_0, t_rnums[(i_coin_remain_show / 1)	% 10]);
			
			// Two-digit countdown to the next free coin.
			GUI.DrawTexture(e_ynums_1, t_ynums[(i_coin_reg_num / 10) % 10]);
			
			GUI.DrawTexture(e_ynums_0, t_ynums[(i_coin_reg_num / 1)	% 10]);
			
			GUI.DrawTexture(e_level, t_level);
			
			// The level shows one, two or three digits by size, right-aligned in the e_snums
			// cells.
			if (i_your_current_level >= 100){
				GUI.DrawTexture(e_snums_2, t_snums[(i_your_current_level / 100) % 10]);
				
				GUI.DrawTexture(e_snums_1, t_snums[(i_your_current_level / 10) % 10]);
				
				GUI.DrawTexture(e_snums_0, t_snums[(i_your_current_level / 1)	% 10]);
			}
			else if (i_your_current_level >= 10){
				GUI.DrawTexture(e_snums_1, t_snums[(i_your_current_level / 10) % 10]);
				
				GUI.DrawTexture(e_snums_0,t_snums[(i_your_current_level / 1)	% 10]);
			}
			else
				GUI.DrawTexture(e_snums_0, t_snums[(i_your_current_level / 1)	% 10]);
			
			// Progress to the next level; 30 of 50 gives 0.6, a fill 116.4 design pixels wide out
			// of 194.
			float progress 				= i_your_level_count;
			
			progress 					/= i_current_level_needing;
			
			GUI.DrawTexture(e_slide, t_slide);
			
			GUI.DrawTexture(new Rect(143, 35, 194*progress, 30), t_slide2);
			
			i = 0;
			
			// With i_coin_one_time_remain at 2, slots 0 and 1 are red and 2 and 3 blue.
			for(; i < 4; i++){
				if (i < i_coin_one_time_remain)
					GUI.DrawTexture(e_panda_red[i], t_panda_red);
				else
					GUI.DrawTexture(e_panda_red[i], t_panda_blue);
			}
			
			GUI.DrawTexture(e_prize_shop, t_prize_shop);
			
			// Shows the selected coin type; tapping e_choose_coin in Update cycles it.
			GUI.DrawTexture(e_choose_coin, t_which_coin[i_choose_coin]);
			
			// The bomb animation wins; otherwise mark 4 plays prize frames and mark 5 level-up
			// frames while texiao_coin_num is below 20.
			if (texiao_coin_mark == 6 && texiao_bomb_num < 10){
				GUI.DrawTexture(e_bomb, texiao_bomb[texiao_bomb_num]);
			}
			else if (texiao_coin_num < 20){
				switch (texiao_coin_mark){
					case 4:
						GUI.DrawTexture(e_texiao2, texiao_prize[texiao_coin_num]);
						break;
					case 5:
						GUI.DrawTexture(e_texiao2, texiao_level_up[texiao_coin_num]);
						break;
					default:
						break;
				}
			}
			
			// The hint hides after the first drop and returns on INFO or COIN_SHOP2.
			if (b_show_tap_here)
				GUI.DrawTexture(new Rect(140, 260, 200, 80), t_tap_here);
			
			
			//state play end
    	break;
		// Static shop image; its buttons are hit-tested in Update against fixed rects.
		case STATE.COIN_SHOP:
			
			GUI.DrawTexture(e_t_background, t_coin_shop_show);
			
			break;
		case STATE.COIN_SHOP2:
			
			GUI.DrawTexture(e_t_background, t_trans_black);
			
			int boughtcoins = 0;
			
			// Reads the purchase result from Java on each GUI event while this screen is open,
			// replacing the local balance with Java's value.
			if (jo != null){
				boughtcoins = jo.Call<int>("GetBoughtCoins");
				
				i_coin_remain = jo.Call<int>("GetICoinRemain");
				
				i_coin_remain_show = i_coin_remain;
			}
			
			GUI.Label(new Rect(0, 20, 440, 660), "您购买了 " + boughtcoins + " 金币!\n\n您现在拥有 " + i_coin_remain + " 金币!");
			
			// Continue calls ClearBoughtCoins in Java and returns to PLAY.
			if (GUI.Button(e_continueRect, t_continue)){
				if (b_audio_play && r_click_ui_audio != null)
					r_click_ui_audio.audio.Play();
				
				if (jo != null)
					jo.Call("ClearBoughtCoins");
				
				s_current_state = STATE.PLAY;
			}
			
			b_show_tap_here = true;
			
			break;
		// Prize collection: a 6x5 grid scrolled by i_dis_to_top, a header, and a detail panel at y
		// 640..800 for the highlighted cell.
		case STATE.PRIZES:
			GUI.DrawTexture(e_t_background, t_trans_black);
			
			i = 0;
			
			for (; i < 6; i++)
			{
				
				// Column 4 is shifted 20 pixels right and shows the set's lock state instead of a
				// part.
				for (j = 0; j < 5; j++)
				{
					if (j == 4){
						// The highlight is drawn before the icon, so it sits behind it.
						if (i == i_hl_row && j == i_hl_col)
							GUI.DrawTexture(new Rect(10 + j*85 + 20, i_dis_to_top + i*i_row_dis, 85, 85), t_prizeBG);
						// unlcoked or locked ?
						if (prizeslock[i])
							GUI.DrawTexture(new Rect(10 + j*85 + 20, i_dis_to_top + i*i_row_dis, 85, 85), t_prizes_clicked);
						else
							GUI.DrawTexture(new Rect(10 + j*85 + 20, i_dis_to_top + i*i_row_dis, 85, 85), t_prizes_notclicked);
					}
					else
					{
						if (i == i_hl_row && j == i_hl_col)
							GUI.DrawTexture(new Rect(10 + j*85, i_dis_to_top + i*i_row_dis, 85, 85), t_prizeBG);
						
						// Part textures are indexed row*4+column; row 2 column 3 is
						// t_singleprize[11].
						GUI.DrawTexture(new Rect(10 + j*85, i_dis_to_top + i*i_row_dis, 85, 85), t_singleprize[i*4 + j]);
						// Count label under each part, from the matching i_a_prizeN array.
						if (i == 0)
							GUI.Label(new Rect(10 + j*85, i_dis_to_top + i*i_row_dis + 85, 85, 30), "x" + i_a_prize1[j]);
						else if (i == 1)
							GUI.Label(new Rect(10 + j*85, i_dis_to_top + i*i_row_dis + 85, 85, 30), "x" + i_a_prize2[j]);
						else if (i == 2)
							GUI.Label(new Rect(10 + j*85, i_dis_to_top + i*i_row_dis + 85, 85, 30), "x" + i_a_prize3[j]);
						else if (i == 3)
							GUI.Label(new Rect(10 + j*85, i_dis_to_top + i*i_row_dis + 85, 85, 30), "x" + i_a_prize4[j]);
						else if (i == 4)
							GUI.Label(new Rect(10 + j*85, i_dis_to_top + i*i_row_dis + 85, 85, 30), "x" + i_a_prize5[j]);
						else if (i == 5)
							GUI.Label(new Rect(10 + j*85, i_dis_to_top + i*i_row_dis + 85, 85, 30), "x" + i_a_prize6[j]);
					}
				}
				
				// Separator 115 pixels below the row top, under the count label.
				GUI.DrawTexture(new Rect(50, i_dis_to_top + i*i_row_dis + 85 + 30, 397, 2), t_LINE);
			}
			
			// Header and detail panel are drawn after the grid and cover rows scrolled under them;
			// Update ignores taps at y 640 or more.
			GUI.DrawTexture(new Rect(0, 0, 480, 50), t_prizeCollection);
			
			GUI.DrawTexture(new Rect(0, 640, 480, 160), t_prizeShow);
			
			// Column 4 shows the set's effect text; columns 0..3 show the part with Sell and Buy.
			// Prices by row are 30/150, 40/200, 40/200, 60/300, 20/100 and 20/100 coins.
			if (i_hl_row == 0){
				if(i_hl_col == 4){
					GUI.Label(new Rect(0, 660, 480, 120), "此物品收集套数越多，特殊物品及奖励出现的频率越大");
				}
				else{
					GUI.DrawTexture(new Rect(80, 690, 85, 85), t_singleprize[i_hl_row*4 + i_hl_col]);
					
					GUI.Label(new Rect(0, 660, 480, 35), "出售：30 金币, 购买：150 金币");
					
					if (GUI.Button(new Rect(200, 720, 100, 50), t_prizeSell)){
						// Selling needs at least one owned part; buying needs the full price.
						if (i_a_prize1[i_hl_col] > 0){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain + 30;
							i_a_prize1[i_hl_col] = i_a_prize1[i_hl_col] - 1;
						}
					}
					
					if (GUI.Button(new Rect(330, 720, 100, 50), t_prizeBuy)){
						if (i_coin_remain >= 150){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain - 150;
							i_a_prize1[i_hl_col] = i_a_prize1[i_hl_col] + 1;
						}
					}
				}
			}
			else if (i_hl_row == 1){
				// collect how many coins; side size; level up bonus; coins produce frequency bonus; blue coin bonus; coin gift given every day
				if(i_hl_col == 4){
					GUI.Label(new Rect(0, 660, 480, 120), "当桌子两侧的灯光点亮时，此时从两侧掉下的物品也可以收集。此物品收集套数越多，灯光点亮时持续的时间越长");
				}
				else{
					GUI.DrawTexture(new Rect(80, 690, 85, 85), t_singleprize[i_hl_row*4 + i_hl_col]);
					
					GUI.Label(new Rect(0, 660, 480, 35), "出售：40 金币, 购买：200 金币");
					
					if (GUI.Button(new Rect(200, 720, 100, 50), t_prizeSell)){
						if (i_a_prize2[i_hl_col] > 0){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain + 40;
							i_a_prize2[i_hl_col] = i_a_prize2[i_hl_col] - 1;
						}
					}
					
					if (GUI.Button(new Rect(330, 720, 100, 50), t_prizeBuy)){
						if (i_coin_remain >= 200){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain - 200;
							i_a_prize2[i_hl_col] = i_a_prize2[i_hl_col] + 1;
						}
					}
				}
			}
			else if (i_hl_row == 2){
				// collect how many coins; side size; level up bonus; coins produce frequency bonus; blue coin bonus; coin gift given every day
				
				if(i_hl_col == 4){
					GUI.Label(new Rect(0, 660, 480, 120), "此物品收集的套数越多，两侧升起竹子时竹墙持续的时间越长");
				}
				else{
					GUI.DrawTexture(new Rect(80, 690, 85, 85), t_singleprize[i_hl_row*4 + i_hl_col]);
					
					GUI.Label(new Rect(0, 660, 480, 35), "出售：40 金币, 购买：200 金币");
					
					if (GUI.Button(new Rect(200, 720, 100, 50), t_prizeSell)){
						if (i_a_prize3[i_hl_col] > 0){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain + 40;
							i_a_prize3[i_hl_col] = i_a_prize3[i_hl_col] - 1;
						}
					}
					
					if (GUI.Button(new Rect(330, 720, 100, 50), t_prizeBuy)){
						if (i_coin_remain >= 200){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain - 200;
							i_a_prize3[i_hl_col] = i_a_prize3[i_hl_col] + 1;
						}
					}
				}
			}
			else if (i_hl_row == 3){
				// collect how many coins; side size; level up bonus; coins produce frequency bonus; blue coin bonus; coin gift given every day
				
				if(i_hl_col == 4){
					GUI.Label(new Rect(0, 660, 480, 120), "此物品收集的套数越多，等级越高，免费币赠送的上限越高");
				}
				else{
					GUI.DrawTexture(new Rect(80, 690, 85, 85), t_singleprize[i_hl_row*4 + i_hl_col]);
					
					GUI.Label(new Rect(0, 660, 480, 35), "出售：60 金币, 购买：300 金币");
					
					if (GUI.Button(new Rect(200, 720, 100, 50), t_prizeSell)){
						if (i_a_prize4[i_hl_col] > 0){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain + 60;
							i_a_prize4[i_hl_col] = i_a_prize4[i_hl_col] - 1;
						}
					}
					
					if (GUI.Button(new Rect(330, 720, 100, 50), t_prizeBuy)){
						if (i_coin_remain >= 300){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain - 300;
							i_a_prize4[i_hl_col] = i_a_prize4[i_hl_col] + 1;
						}
					}
				}
			}	
			else if (i_hl_row == 4){
				// collect how many coins; side size; level up bonus; coins produce frequency bonus; blue coin bonus; coin gift given every day
				
				if(i_hl_col == 4){
					GUI.Label(new Rect(0, 660, 480, 120), "此物品收集的套数越多，在线时免费币的赠送频率加快");
				}
				else{
					
					GUI.DrawTexture(new Rect(80, 690, 85, 85), t_singleprize[i_hl_row*4 + i_hl_col]);
					
					GUI.Label(new Rect(0, 660, 480, 35), "出售：20 金币, 购买：100 金币");
					
					if (GUI.Button(new Rect(200, 720, 100, 50), t_prizeSell)){
						if (i_a_prize5[i_hl_col] > 0){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain + 20;
							i_a_prize5[i_hl_col] = i_a_prize5[i_hl_col] - 1;
						}
					}
					
					if (GUI.Button(new Rect(330, 720, 100, 50), t_prizeBuy)){
						if (i_coin_remain >= 100){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain - 100;
							i_a_prize5[i_hl_col] = i_a_prize5[i_hl_col] + 1;
						}
					}
				}
			}	
			else if (i_hl_row == 5){
				// collect how many coins; side size; level up bonus; coins produce frequency bonus; blue coin bonus; coin gift given every day
				
				if(i_hl_col == 4){
					GUI.Label(new Rect(0, 660, 480, 120), "当收集到蓝色币时，将获得额外金币和经验。此物品收集越多，回赠金币经验越大");
				}
				else{
					
					GUI.DrawTexture(new Rect(80, 690, 85, 85), t_singleprize[i_hl_row*4 + i_hl_col]);
					
					GUI.Label(new Rect(0, 660, 480, 35), "出售：20 金币, 购买：100 金币");
					
					if (GUI.Button(new Rect(200, 720, 100, 50), t_prizeSell)){
						if (i_a_prize6[i_hl_col] > 0){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain + 20;
							i_a_prize6[i_hl_col] = i_a_prize6[i_hl_col] - 1;
						}
					}
					
					if (GUI.Button(new Rect(330, 720, 100, 50), t_prizeBuy)){
						if (i_coin_remain >= 100){
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							i_coin_remain = i_coin_remain - 100;
							i_a_prize6[i_hl_col] = i_a_prize6[i_hl_col] + 1;
						}
					}
				}
			}
			
			// Trades change balance and counts directly, so the display is snapped and the limits
			// recomputed at the end of each PRIZES GUI event.
			i_coin_remain_show = i_coin_remain;
			
			CalculatePrizeRelatedConfig();			
			break;
		// Quit dialog; its yes and no areas are hit-tested in Update.
		case STATE.QUIT:
			GUI.DrawTexture(e_t_background, t_trans_black);
			
			GUI.DrawTexture(e_quit, t_quit);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Per-frame logic: moves r_shetou, handles input for the current screen, spawns specials,
	/// ticks the 0.1 s effect clock, regenerates free coins, runs the bomb force and the face
	/// timers, and handles Escape. The touch loop runs on every platform; the mouse path runs only
	/// off Android, on the frame a key or button goes down.
	/// </summary>
	public void	Update(){
		// r_shetou moves at 3 units per second and reverses once its x leaves 12.4..17.
		r_shetou.Translate(f_direction * Time.deltaTime, 0, 0);
		if (r_shetou.transform.position.x > 17){
			f_direction = -3;
		}
		else if (r_shetou.transform.position.x < 12.4f){
			f_direction = 3;
		}
		
		// Touches are handled one by one, so several touches in a frame can each drop a coin.
		foreach (Touch t in Input.touches){
			
			// Converts the touch to 480x800 design units. y is flipped because touch origin is
			// bottom-left while GUI origin is top-left.
			x = (int)(t.position.x/guiRatio);
			
			y = (int)((Screen.height - t.position.y)/guiRatioH);
			
			switch (s_current_state){
				case STATE.INFO: // this is info/welcome page
					break;
				case STATE.PLAY:
					// Only the first frame of a touch acts here, so a held finger drops one coin.
					if (t.phase == TouchPhase.Began){ // touch changed
						
						// A drop needs a free drop left, enough coins for choose_cost, and a tap
						// inside e_click_produce_coin.
						if (i_coin_one_time_remain > 0 && i_coin_remain >= choose_cost && e_click_produce_coin.Contains(new Vector2(x, y))){
							// on the desk, obtain the click position and translate into the real game position
							// note that the desk is not heighten-even, we need to take it into account
							Vector3 position					= GetCoinPosition(x, y);

							Transform 	coin 					= null;
							
							// i_choose_coin picks the 1-, 5- or 10-cost prefab.
							if (i_choose_coin == 0)
								coin 							= Instantiate(r_coin, position, Quaternion.identity) as Transform;
							else if (i_choose_coin == 1)
								coin 							= Instantiate(r_coin_5, position, Quaternion.identity) as Transform;
							else if (i_choose_coin == 2)
								coin 							= Instantiate(r_coin_10, position, Quaternion.identity) as Transform;
							
							// After a -90 degree turn about y, the coin starts falling at 7 units
							// per second.
							coin.Rotate(0, -90, 0);
							
							coin.transform.rigidbody.velocity	= new Vector3(0.0f, -7.0f, 0.0f);
							
							// Play(9000) delays the sound by 9000 samples, about 0.2 s at 44.1
							// kHz.
							if (b_audio_play)				
								coin.audio.Play(9000);
							
							// A drop resets the face timer and sets SAD, STAR or WAITING back to
							// NORMAL, but leaves SCARY and ROLL running.
							if (i_panda_face != PANDA.SCARY && i_panda_face != PANDA.ROLL){
								i_panda_face 					= PANDA.NORMAL;
								
								f_panda_face					= 0;
							}
							// Pays choose_cost, uses one free drop and restarts the 3-second
							// refill wait.
							i_coin_remain						= i_coin_remain - choose_cost;
							
							i_coin_one_time_remain				= i_coin_one_time_remain <= 0 ? 0 : i_coin_one_time_remain - 1;
							f_coin_one_time_remain_reg			= Time.time;
							
							// Counts toward the next special drop at
							// i_special_coin_occur_frequency drops.
							i_special_coin_count 				= i_special_coin_count + 1;
							
							b_show_tap_here						= false;
						}
						else if (e_choose_coin.Contains(new Vector2(x, y))){
							
							// Type 0 goes to 1 only with 5 or more coins; type 1 goes to 2 with 10
							// or more, else back to 0; type 2 returns to 0. At 7 coins a tap on
							// type 1 returns to type 0.
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							// 0->1;1->2;2->0
							
							if (i_choose_coin == 0){
								if (i_coin_remain >= 5){
									i_choose_coin 				= 1;
									choose_cost					= 5;
								}
							}
							else if(i_choose_coin == 1){
								
								if (i_coin_remain >= 10){
									i_choose_coin 				= 2;
									choose_cost					= 10;
								}
								else{
									i_choose_coin 				= 0;
									choose_cost					= 1;
								}
							}
							else{
								i_choose_coin 					= 0;
								
								choose_cost						= 1;
							}
						}
						else if (e_prizes.Contains(new Vector2(x, y))){
							
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							s_current_state 					= STATE.PRIZES;
						}
						else if (e_coin_shop.Contains(new Vector2(x, y))){
							
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							s_current_state 					= STATE.COIN_SHOP;
						}
					}
					break;
				// Shop buttons are tested for every touch phase, not only Began; each buy also
				// leaves this state when jo exists, so it fires once.
				case STATE.COIN_SHOP:
					if (new Rect(142, 612, 200, 70).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						s_current_state 						= STATE.PLAY;
					}
					else if(new Rect(123, 112, 240, 50).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null){
							// Passes the current balance and the fixed numbers for this button to
							// Java; COIN_SHOP2 then reads the result.
							jo.Call("BuyCoins", new[]{i_coin_remain, 300, 59});
							s_current_state						= STATE.COIN_SHOP2;
						}
					}
					else if(new Rect(114, 228, 260, 70).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null){
							jo.Call("BuyCoins", new[]{i_coin_remain, 1200, 179});
							s_current_state						= STATE.COIN_SHOP2;
						}
					}
					else if(new Rect(92, 350, 300, 70).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null){
							jo.Call("BuyCoins", new[]{i_coin_remain, 2500, 299});
							s_current_state						= STATE.COIN_SHOP2;
						}
					}
					else if(new Rect(71, 474, 340, 80).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null){
							jo.Call("BuyCoins", new[]{i_coin_remain, 4000, 419});
							s_current_state						= STATE.COIN_SHOP2;
						}
					}
					break;
				case STATE.COIN_SHOP2:
					break;
				case STATE.PRIZES:
					if (t.phase == TouchPhase.Began){
						// Drag start: screen-pixel y and the offset at that moment.
						i_start_y 								= (int)t.position.y;
						i_dis_to_top_last 						= i_dis_to_top;
						
						// The top-left 100x50 area is the back button.
						if (x < 100 && y < 50){// back button
							if (b_audio_play && r_click_ui_audio != null)
								r_click_ui_audio.audio.Play();
							
							s_current_state 					= STATE.PLAY;
						}
						else if (y < 640){// means on the proper place for click, check whether it clicks a button
							
							// Maps the tap to a grid cell. With offset 50, tap (200, 260) gives xx
							// 190 and yy 210, so row 1, column 2. Integer division truncates
							// toward zero, so a tap up to 149 units above the first row still
							// gives row 0, while a farther one gives -1, which matches no row in
							// OnGUI.
							int xx							= x - 10;
							int yy							= y - i_dis_to_top;
							
							i_hl_row 						= yy / i_row_dis;
							
							// Clamped to the last row and column; a tap right of the grid selects
							// column 4.
							if (i_hl_row > 5)
								i_hl_row 					= 5;
							
							i_hl_col 						= xx / 85;
							
							if (i_hl_col > 4)
								i_hl_col 					= 4;
						}
					}
					else if(t.phase == TouchPhase.Moved){
						// Dragging scrolls twice the finger's screen-pixel distance, and moving
						// the finger up raises the list. Offset 50 with the finger 100 pixels
						// higher gives 50 - 200 = -150.
						i_dis_to_top 							= (int)(i_dis_to_top_last - (t.position.y - i_start_y)*2);
						
						// The -300 limit puts row 5's top at -300 + 5*150 = 450, above the detail
						// panel.
						if (i_dis_to_top < -300)
							i_dis_to_top 						= -300;
						
						if (i_dis_to_top > 100)
							i_dis_to_top 						= 100;
					}
					break;
				case STATE.QUIT:
					// The left area confirms quitting and the right returns to PLAY; both are
					// tested for every touch phase.
					if (new Rect(140, 520, 60, 50).Contains(new Vector2(x, y))){
						
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null)
							jo.Call("EndGame");
						
						else
							Application.Quit();
					}
					else if (new Rect(280, 520, 60, 50).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						s_current_state							= STATE.PLAY;
					}
					break;
				default:
					break;
			}
		}
		
		// Mirrors the touch handling for mouse and keys off Android, but PRIZES has no drag on
		// this path.
		if (Application.platform != RuntimePlatform.Android && Input.anyKeyDown){
			// Same design-unit conversion as for touches.
			x = (int)(Input.mousePosition.x/guiRatio);
			
			y = (int)((Screen.height - Input.mousePosition.y)/guiRatioH);
			
			switch (s_current_state){
				case STATE.INFO: // this is info/welcome page
					break;
				case STATE.PLAY:
					if (i_coin_one_time_remain > 0 && i_coin_remain >= choose_cost && e_click_produce_coin.Contains(new Vector2(x, y))){
						// on the desk, obtain the click position and translate into the real game position
						// note that the desk is not heighten-even, we need to take it into account
						Vector3 position					= GetCoinPosition(x, y);
						
						Transform 	coin					= null;
						
						if (i_choose_coin == 0)
							coin 								= Instantiate(r_coin, position, Quaternion.identity) as Transform;
						else if (i_choose_coin == 1)
							coin 								= Instantiate(r_coin_5, position, Quaternion.identity) as Transform;
						else if (i_choose_coin == 2)
							coin 								= Instantiate(r_coin_10, position, Quaternion.identity) as Transform;
						
						coin.Rotate(0, -90, 0);
						
						coin.transform.rigidbody.velocity	= new Vector3(0.0f, -7.0f, 0.0f);
						
						if (b_audio_play)				
							coin.audio.Play(9000);
						
						if (i_panda_face != PANDA.SCARY && i_panda_face != PANDA.ROLL){
							i_panda_face 						= PANDA.NORMAL;
							
							f_panda_face					= 0;
						}
						
						i_coin_remain							= i_coin_remain - choose_cost;
						
						i_coin_one_time_remain					= i_coin_one_time_remain <= 0 ? 0 : i_coin_one_time_remain - 1;
						f_coin_one_time_remain_reg				= Time.time;
						i_special_coin_count 					= i_special_coin_count + 1;
						
						b_show_tap_here							= false;
					}
					else if (e_choose_coin.Contains(new Vector2(x, y))){
						
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						// 0->1;1->2;2->0
						
						if (i_choose_coin == 0){
							if (i_coin_remain >= 5){
								i_choose_coin 					= 1;
								choose_cost						= 5;
							}
						}
						else if(i_choose_coin == 1){
							
							if (i_coin_remain >= 10){
								i_choose_coin 					= 2;
								choose_cost						= 10;
							}
							else{
								i_choose_coin 					= 0;
								choose_cost						= 1;
							}
						}
						else{
							i_choose_coin 						= 0;
							
							choose_cost							= 1;
						}
					}
					else if (e_prizes.Contains(new Vector2(x, y))){
						
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						s_current_state 					= STATE.PRIZES;
					}
					else if (e_coin_shop.Contains(new Vector2(x, y))){
						
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						s_current_state 					= STATE.COIN_SHOP;
					}
					break;
				case STATE.COIN_SHOP:
					if (new Rect(142, 612, 200, 70).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						s_current_state 							= STATE.PLAY;
					}
					else if(new Rect(123, 112, 240, 50).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null){
							jo.Call("BuyCoins", new[]{i_coin_remain, 300, 59});
							s_current_state						= STATE.COIN_SHOP2;
						}
					}
					else if(new Rect(114, 228, 260, 70).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null){
							jo.Call("BuyCoins", new[]{i_coin_remain, 1200, 179});
							s_current_state						= STATE.COIN_SHOP2;
						}
					}
					else if(new Rect(92, 350, 300, 70).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null){
							jo.Call("BuyCoins", new[]{i_coin_remain, 2500, 299});
							s_current_state						= STATE.COIN_SHOP2;
						}
					}
					else if(new Rect(71, 474, 340, 80).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null){
							jo.Call("BuyCoins", new[]{i_coin_remain, 4000, 419});
							s_current_state						= STATE.COIN_SHOP2;
						}
					}
					break;
				case STATE.PRIZES:
				
					i_start_y 									= (int)Input.mousePosition.y;
					i_dis_to_top_last 							= i_dis_to_top;
					
					if (x < 100 && y < 50){// back button
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						s_current_state 						= STATE.PLAY;
					}
					else if (y < 640){// means on the proper place for click, check whether it clicks a button
						
						int xx									= x - 10;
						int yy									= y - i_dis_to_top;
						
						i_hl_row 								= yy / i_row_dis;
						
						if (i_hl_row > 5)
							i_hl_row 							= 5;
						
						i_hl_col 								= xx / 85;
						
						if (i_hl_col > 4)
							i_hl_col 							= 4;
					}
					break;
				case STATE.QUIT:
					if (new Rect(140, 520, 60, 50).Contains(new Vector2(x, y))){
						
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						if (jo != null)
							jo.Call("EndGame");
						
						else
							Application.Quit();
					}
					else if (new Rect(280, 520, 60, 50).Contains(new Vector2(x, y))){
						if (b_audio_play && r_click_ui_audio != null)
							r_click_ui_audio.audio.Play();
						
						s_current_state							= STATE.PLAY;
					}
					break;
				default:
					break;
			}
		}
		
		// After enough drops, a special or prize part falls from a random point 2 units from (9,
		// 15, 0), and the side lights start. The count and the light timer reset even when
		// RandomSpecialCoin returns null because four specials are out.
		if (i_special_coin_count >= i_special_coin_occur_frequency){
			Transform special 						= RandomSpecialCoin();
			
			if (special != null){
				Transform fallingSpecial			= Instantiate(special, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity) as Transform;//8.7
				// Random tumble so the item lands at an arbitrary angle.
				fallingSpecial.Rotate(360*Random.value, 360*Random.value, 360*Random.value);
				if (b_audio_play)
					transform.Find("prize_fall_to_desk").audio.Play();
			}
			
			i_special_coin_count					= 0;
			
			f_prize_sides							= 0;
			
			b_prize_sides							= true;
		}
		
		// The lights stay on for i_collected_sides seconds, 14 s with two complete sets of prize
		// 2.
		if (b_prize_sides){
			if (f_prize_sides < i_collected_sides){
				f_prize_sides 						+= Time.deltaTime;
			}
			else{
				b_prize_sides						= false;
			}
		}
		
		// Effect clock of about ten ticks per second; i_time_second is sampled here, so the
		// countdown below sees whole seconds updated at that rate.
		if (Time.time > i_time_second_for_texiao + 0.1f){
			i_time_second							= (int)Time.time;
			
			CalledForTexiao();
			
			i_time_second_for_texiao				= Time.time;
		}
		
		// Countdown while below the cap. With i_coin_reg_const 45 at second 100, 100 % 45 is 10,
		// giving 34; it reaches 0 at seconds 134, 179 and so on.
		if (i_coin_remain < i_coin_given_every_day){
			i_coin_reg_num							= (i_coin_reg_const-1) - (i_time_second % i_coin_reg_const);
		}
		else
			i_coin_reg_num							= 0;
		
		// Adds one coin when the countdown hits 0, then re-arms only at the next reading of 1, so
		// the many frames spent at 0 add just one coin.
		if (i_coin_remain < i_coin_given_every_day && b_coin_inc && i_coin_reg_num == 0){
			i_coin_remain							= i_coin_remain + 1;
			
			b_coin_inc								= false;
		}
		else if (!b_coin_inc && i_coin_reg_num == 1){
			b_coin_inc 								= true;
		}
		
		// All four free drops come back 3 seconds after the last one was used.
		if (i_coin_one_time_remain < 4){
			if (Time.time > f_coin_one_time_remain_reg + 3){
				i_coin_one_time_remain				= 4;
			}
		}
		
		// Once a second, release one coin-shower wave.
		if (Time.time > coin_showerf + 1){
			coin_showerf							= Time.time;
			
			CalledForCoinShower();
		}
		
		// Bomb force: rises at 10 units per second and, past y 5.5, jumps back to (8.34, -10, 0)
		// and stops.
		if (r_force_processing){
			if (r_force.transform.position.y > 5.5f){
				r_force.transform.position 			= new Vector3(8.34f, -10, 0);
				
				r_force_processing					= false;
			}
			else{
				r_force.transform.Translate(0, 10 * Time.deltaTime, 0);
			}
		}
		
		// Bomb cooldown; it stops counting once it reaches 30, the value IncCoinsCount needs.
		if (r_force_processingcount < 30){
			r_force_processingcount += Time.deltaTime;
		}
		
		// After 2 s, NORMAL turns WAITING only past 10 s, WAITING stays, and SAD, SCARY or STAR
		// return to NORMAL.
		if (f_panda_face > 2 && i_panda_face != PANDA.ROLL){
			
			if (i_panda_face == PANDA.NORMAL){
				if (f_panda_face > 10){
					i_panda_face						= PANDA.WAITING;
					
					f_panda_face						= 0;
				}
			}
			else if (i_panda_face == PANDA.WAITING){
				
			}
			else{
				i_panda_face							= PANDA.NORMAL;
				
				f_panda_face							= 0;
			}
		} 
		else if (i_panda_face == PANDA.ROLL){
			// The strips move 10 units per frame down to -177 (31 steps from 133), then 1 per
			// frame to -203, holding the timer at 0 while moving. These steps are per frame, not
			// scaled by frame time.
			if (i_roll_to_top > -173){
				i_roll_to_top 							= i_roll_to_top - 10;
				
				f_panda_face							= 0;
			}
			else{
				if (i_roll_to_top > -203){
					i_roll_to_top						= i_roll_to_top - 1;
					
					f_panda_face						= 0;
				}
				else if (f_panda_face > 2){
					// Two seconds after the reels stop, the face returns to NORMAL, both lights
					// reset, and matching reels pay out.
					i_panda_face						= PANDA.NORMAL;
					
					f_panda_face						= 0;
					
					lightMark[0]						= lightMark[1] = false;
					
					// Matching values 0..5 select the reward. There are two special, wall or XP
					// coins, three 5- or 10-value coins, or five plain coins.
					if (i_left_r == i_right_r){
						switch (i_left_r){
							case 0:
								Instantiate(r_coin_spec, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								Instantiate(r_coin_spec, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								break;
							case 1:
								Instantiate(r_coin_wall, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								Instantiate(r_coin_wall, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								break;
							case 2:
								Instantiate(r_coin_xp, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								Instantiate(r_coin_xp, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								break;
							case 3:
								Instantiate(r_coin_5, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								Instantiate(r_coin_5, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								Instantiate(r_coin_5, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								break;
							case 4:
								Instantiate(r_coin_10, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								Instantiate(r_coin_10, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								
								Instantiate(r_coin_10, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity);
								break;
							case 5:
								for (int i1 = 0; i1 < 5;i1++){
									Instantiate(r_coin, new Vector3(8, 15, 0) + Random.onUnitSphere*1.5f, Quaternion.identity);
								}
								break;
						}
					}
				}
			}
		}
		
		// Runs after the checks above, so a timer they reset starts counting this frame.
		f_panda_face 							+= Time.deltaTime;
		
		// detect back key
		if(Input.GetKeyUp(KeyCode.Escape)){
			// From PLAY or INFO, Escape opens QUIT; from any other screen, QUIT included, it
			// returns to PLAY.
			if (s_current_state != STATE.PLAY){
				if (s_current_state == STATE.INFO){
					s_current_state = STATE.QUIT;
				}
				else
					s_current_state = STATE.PLAY;
			}
			else{
				s_current_state = STATE.QUIT;
			}
		}
	}
	
	/// <summary>
	/// Runs about every 0.1 s from Update and advances every timed display: balance flashing,
	/// effect frames, the count-up of the shown balance, side-light frames, and the coin-type
	/// downgrade when the balance drops.
	/// </summary>
	public void CalledForTexiao() {
		// change coin-remain picture between red and blue
		if (i_coin_remain <= 10){
			// At 10 or fewer coins the balance panel alternates red and blue each tick.
			which_coin_remain 					= (which_coin_remain + 1)%2;
		}
		else
			which_coin_remain					= 0;
		
		// Bomb frames advance first; coin-effect and star frames advance only once the bomb is
		// done, and the mark resets only when both counters end. After a bomb, leftover
		// coin-effect frames still tick but draw nothing, since the mark stays 6.
		if (texiao_bomb_num < 10){
			texiao_bomb_num 					= texiao_bomb_num + 1;
		}
		else if(texiao_coin_num < 20){
			texiao_coin_num 					= texiao_coin_num + 1;
			
			i_star_b							= (i_star_b + 1)%2;
		}
		else{
			texiao_coin_mark 					= 0;
		}
		
		//假如进来了金币，则显示金币
		if (i_coin_remain_show < i_coin_remain){
			// The shown balance climbs one coin per tick with a counting sound, so +30 takes about
			// 3 s; a drop snaps it down at once and stops the sound.
			i_coin_remain_show 					= i_coin_remain_show + 1;
			
			if (b_audio_play && r_coin_remain_audio != null)
				r_coin_remain_audio.audio.Play();
		}
		else{
			i_coin_remain_show 					= i_coin_remain;
			
			if (r_coin_remain_audio != null)
				r_coin_remain_audio.audio.Stop();
		}
		
		// Side-light frames cycle 0, 1, 2.
		whichsideslight							= whichsideslight + 1;
		
		if (whichsideslight >= 3)
			whichsideslight						= 0;
		
		// Downgrades an unaffordable coin type. Type 2 with 3 coins becomes type 1 this tick and
		// type 0 the next.
		if (i_coin_remain < 10 && i_choose_coin == 2){
			i_choose_coin 						= 1;
			
			choose_cost							= 5;
		}
		else if (i_coin_remain < 5){
			i_choose_coin 						= 0;
			
			choose_cost							= 1;
		}
	}
	
	/// <summary>
	/// Each pending wave drops five plain coins at random points 3.5 units from (5, 15, 0), one
	/// wave per call.
	/// </summary>
	public void CalledForCoinShower() {
		if (coin_shower > 0){
			for (int i = 0; i < 5; i++)
				Instantiate(r_coin, new Vector3(5, 15, 0) + Random.onUnitSphere*3.5f, Quaternion.identity);
			coin_shower--;
		}
	}
	
	/// <summary>
	/// On pause it moves PLAY to INFO, takes the current time from Java and saves the whole state;
	/// on resume it credits free coins for the time away with the same clamp as Start. The saved
	/// timestamp is what the next start or resume measures from.
	/// </summary>
	public void OnApplicationPause(bool pause){
		
		if (pause){
			
			// Returning players land on INFO, which shows the updated balance.
			if (s_current_state == STATE.PLAY)
				s_current_state							= STATE.INFO;
			
			int i = 0;

            PlayerPrefs.SetInt("i_special_coin_occur_frequency", i_special_coin_occur_frequency);

            i = 0;
            for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize1_" + i, i_a_prize1[i]);

            PlayerPrefs.SetInt("i_collected_sides", i_collected_sides);

            i = 0;
            for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize2_" + i, i_a_prize2[i]);

            PlayerPrefs.SetInt("i_wall_time_lasting", i_wall_time_lasting);

            i = 0;
            for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize3_" + i, i_a_prize3[i]);

            PlayerPrefs.SetInt("i_coin_given_every_day", i_coin_given_every_day);

            i = 0;
            for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize4_" + i, i_a_prize4[i]);

            PlayerPrefs.SetInt("i_coin_reg_const", i_coin_reg_const);

            i = 0;
            for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize5_" + i, i_a_prize5[i]);

            PlayerPrefs.SetInt("i_coin_extra_point", i_coin_extra_point);

            i = 0;
            for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize6_" + i, i_a_prize6[i]);

            PlayerPrefs.SetInt("i_your_level_count", i_your_level_count);
			
			PlayerPrefs.SetInt("i_your_xp", i_your_xp);
			
			PlayerPrefs.SetInt("i_your_current_level", i_your_current_level);
			
			PlayerPrefs.SetInt("i_coin_remain", i_coin_remain);
			
			// The pause time is refreshed only when Java is available; otherwise the old timestamp
			// is saved again.
			if (jo != null){
				last_year				= jo.Call<int>("GetYear");
				
				last_month				= jo.Call<int>("GetMonth");
				
				last_day				= jo.Call<int>("GetDay");
				
				last_hour				= jo.Call<int>("GetHour");
				
				last_minutes			= jo.Call<int>("GetMinutes");
			}
			
			PlayerPrefs.SetInt("last_year", last_year);
			
			PlayerPrefs.SetInt("last_month", last_month);
			
			PlayerPrefs.SetInt("last_day", last_day);
			
			PlayerPrefs.SetInt("last_hour", last_hour);
			
			PlayerPrefs.SetInt("last_minutes", last_minutes);
			
			PlayerPrefs.SetInt("i_current_level_needing", i_current_level_needing);
			
			PlayerPrefs.SetInt("free_year", free_year);
			
			PlayerPrefs.SetInt("free_month", free_month);
			
			PlayerPrefs.SetInt("free_day", free_day);
			
			// Reports total XP to Java through SetScorePapaya.
			if (jo != null)
				jo.Call("SetScorePapaya", new[]{i_your_xp});
		}
		else{
			int incCoin = 0;
			
			if (jo != null){
				// As in Start, the credit never lifts the balance past i_coin_given_every_day, and
				// a higher balance is kept.
				incCoin = jo.Call<int>("GetFreeCoinsYMDHM", new[]{last_year, last_month, last_day, last_hour, last_minutes});
				if (incCoin + i_coin_remain > i_coin_given_every_day){
					i_coin_remain = i_coin_remain <= i_coin_given_every_day ? i_coin_given_every_day : i_coin_remain;
				}
				else
					i_coin_remain += incCoin;
				i_coin_remain_show				= i_coin_remain;
			}
		}
	}

	/// <summary>
	/// Saves the same keys as a pause, but stores the timestamp fields as they stand without asking
	/// Java for the current time.
	/// </summary>
	public void OnApplicationQuit() {
        int i = 0;

        PlayerPrefs.SetInt("i_special_coin_occur_frequency", i_special_coin_occur_frequency);

        i = 0;
        for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize1_" + i, i_a_prize1[i]);

        PlayerPrefs.SetInt("i_collected_sides", i_collected_sides);

        i = 0;
        for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize2_" + i, i_a_prize2[i]);

        PlayerPrefs.SetInt("i_wall_time_lasting", i_wall_time_lasting);

        i = 0;
        for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize3_" + i, i_a_prize3[i]);

        PlayerPrefs.SetInt("i_coin_given_every_day", i_coin_given_every_day);

        i = 0;
        for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize4_" + i, i_a_prize4[i]);

        PlayerPrefs.SetInt("i_coin_reg_const", i_coin_reg_const);

        i = 0;
        for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize5_" + i, i_a_prize5[i]);

        PlayerPrefs.SetInt("i_coin_extra_point", i_coin_extra_point);

        i = 0;
        for (; i < 4; i++) PlayerPrefs.SetInt("i_a_prize6_" + i, i_a_prize6[i]);

        PlayerPrefs.SetInt("i_your_level_count", i_your_level_count);
		
		PlayerPrefs.SetInt("i_your_xp", i_your_xp);
		
		PlayerPrefs.SetInt("i_your_current_level", i_your_current_level);
		
		PlayerPrefs.SetInt("i_coin_remain", i_coin_remain);
		
		PlayerPrefs.SetInt("last_year", last_year);
		
		PlayerPrefs.SetInt("last_month", last_month);
		
		PlayerPrefs.SetInt("last_day", last_day);
		
		PlayerPrefs.SetInt("last_hour", last_hour);
		
		PlayerPrefs.SetInt("last_minutes", last_minutes);
		
		PlayerPrefs.SetInt("i_current_level_needing", i_current_level_needing);
		
		PlayerPrefs.SetInt("free_year", free_year);
		
		PlayerPrefs.SetInt("free_month", free_month);
		
		PlayerPrefs.SetInt("free_day", free_day);
	}

    //将屏幕中的点击坐标转换为3D坐标
    public Vector3 GetCoinPosition(int x, int y) {
        // Maps a tap in e_click_produce_coin to the drop point: design y runs world x from 11 at
        // the top edge to 9 at the bottom, design x runs world z from 2.6 at the left to -2.6 at
        // the right, and height stays 9.5. Tap (240, 290) gives x 10, z 0.
        float _x = 11 - (y - e_click_produce_coin.yMin) / e_click_produce_coin.height * 2;

        float _y = 9.5f;

        float _z = 2.6f - (x - e_click_produce_coin.xMin) / e_click_produce_coin.width * 5.2f;

        return new Vector3(_x, _y, _z);
	}

    /// <summary>
    /// Credits a collected coin: pos -1 and 1 also light the left or right marker, pos 9 counts
    /// only while the side lights are on, and other pos values credit directly. The amount goes to
    /// balance, level progress and XP, and may start the eye roll or a level-up.
    /// </summary>
    public void IncCoinRemain(int inc, int pos) {
        if (pos == -1)// left light
			lightMark[0]							= true;
		else if (pos == 1)// right light
			lightMark[1]							= true;
		else if (pos == 9){
		    if (!b_prize_sides)
				return;
		}
		
		// With both lights on and the face not already ROLL or SCARY, the roll starts from the top
		// with fresh reels.
		if (lightMark[0] && lightMark[1] && i_panda_face != PANDA.ROLL && i_panda_face != PANDA.SCARY){
			i_panda_face 							= PANDA.ROLL;
			
			f_panda_face							= 0;
			
			i_roll_to_top							= 133;
			
			float leftRoll						= Random.value;
			
			float rightRoll							= Random.value;
			
			float matchRoll						= Random.value;
			
			// Reel odds per side: 0 and 1 at 15%, 2, 3 and 4 at 20%, 5 at 10%. With the forced
			// match below at 30%, the reels match 0.3 + 0.7 x 0.175 = 42.25% of the time.
			if (leftRoll <= 0.15f)
				i_left_r 							= 0;
			else if (leftRoll <= 0.3f)
				i_left_r							= 1;
			else if (leftRoll <= 0.5f)
				i_left_r 							= 2;
			else if (leftRoll <= 0.7f)
				i_left_r 							= 3;
			else if (leftRoll <= 0.9f)
				i_left_r							= 4;
			else
				i_left_r							= 5;
			
			if (rightRoll <= 0.15f)
				i_right_r 							= 0;
			else if (rightRoll <= 0.3f)
				i_right_r							= 1;
			else if (rightRoll <= 0.5f)
				i_right_r 							= 2;
			else if (rightRoll <= 0.7f)
				i_right_r 							= 3;
			else if (rightRoll <= 0.9f)
				i_right_r							= 4;
			else
				i_right_r							= 5;
			
			if (matchRoll < 0.3f)
				i_right_r							= i_left_r;
		}
		
		if (b_audio_play && r_get_coin_happy != null)
			r_get_coin_happy.audio.Play();
		
		// The same amount feeds balance, level progress and XP.
		i_coin_remain					= i_coin_remain + inc;
		
		i_your_level_count				= i_your_level_count + inc;
		
		i_your_xp						= i_your_xp + inc;//xp ++
		
		// A level-up needs strictly more than the requirement, and the excess is dropped: at 48 of
		// 50, +5 gives 53, the level rises and the count restarts at 0 with 75 needed.
		if (i_your_level_count > i_current_level_needing){
			i_your_current_level		= i_your_current_level + 1;
			
			// Recomputed after the level increment, because several limits scale with level.
			CalculatePrizeRelatedConfig();
			
			CalculateCurrentLevelNeeding();
			
			i_your_level_count			= 0;
			
			// The level-up effect does not replace a running bomb effect.
			if (texiao_coin_mark != 6){
				texiao_coin_mark		= 5;// level up!
				
				texiao_coin_num			= 0;
			}
			
			if (b_audio_play)
				transform.Find("level_up").audio.Play();
			
			// Level-up reward: a random prize part plus five plain coins thrown down at 10 units
			// per second.
			Transform prize				= RandomPrize();
			
			if (prize != null){
				Transform fallingPrize	= Instantiate(prize, new Vector3(9, 15, 0) + Random.onUnitSphere*2, Quaternion.identity) as Transform;
				fallingPrize.Rotate(360*Random.value, 360*Random.value, 360*Random.value);
				if (b_audio_play)
					transform.Find("prize_fall_to_desk").audio.Play();
			}
			
			// Restarts the count toward the next special drop.
			i_special_coin_count		= 0;
			int tt						= 0;
			for (tt = 0; tt < 5; tt++){
				Transform coin			= Instantiate(r_coin, new Vector3(8, 15, 0) + Random.onUnitSphere*1.5f, Quaternion.identity) as Transform;
				
				coin.transform.rigidbody.velocity
										= new Vector3(0.0f, -10.0f, 0.0f);
			}
		}
	}
	
	public void CalculateCurrentLevelNeeding() {
		// Level n needs 50 + 25n: level 0 needs 50, level 4 needs 150.
		i_current_level_needing			= 50 + i_your_current_level*25;		
	}
	
	/// <summary>
	/// Adds level progress and XP without the level-up check; the next IncCoinRemain call applies
	/// any overflow.
	/// </summary>
	public void IncIYourLevelCount(int inc) {
		i_your_level_count				= i_your_level_count + inc;
		
		i_your_xp						= i_your_xp + inc;// xp++
	}
	
	/// <summary>
	/// Chooses the item for a special drop, or returns null when four or more specials are counted
	/// on the desk; a returned item is counted in i_special_on_desk. Bonus coins split 20% big, 20%
	/// spec, 30% wall and 30% XP.
	/// </summary>
	private Transform RandomSpecialCoin() {
		if (i_special_on_desk < 4){
			float ff									= Random.value;
			
			if (ff <= 1){
				i_special_on_desk						= i_special_on_desk + 1;
				
				float 	cc								= Random.value;
				int 	row								= 0;
				int		column							= 0;
				
				// 70% of the time a bonus coin is chosen (column -1). Otherwise a prize part is
				// chosen, with column 0..3 at 10%, 8%, 3% and 9%.
				if (cc < 0.7)		column				= -1;
				else if (cc < 0.8)	column				= 0;
				else if (cc < 0.88)	column				= 1;
				else if (cc < 0.91)	column				= 2;
				else				column				= 3;
				
				float dd									= Random.value;
				
				if (column == -1){
					
					if (dd < 0.2)		return r_coin_big;
					else if (dd < 0.4)	return r_coin_spec;
					else if (dd < 0.7)	return r_coin_wall;
					else				return r_coin_xp;
				}
				else{
					// Row odds, shared with RandomPrize: rows 0 to 5 at 30%, 5%, 5%, 2%, 28% and
					// 30%.
					if (dd < 0.3)		row								= 0;
					else if (dd < 0.35)	row								= 1;
					else if (dd < 0.4)	row								= 2;
					else if (dd < 0.42)	row								= 3;
					else if (dd < 0.7)	row								= 4;
					else				row								= 5;
					
					// r_prizes is laid out row*4+column like the grid; row 4 column 2 is
					// r_prizes[18].
					return r_prizes[row*4 + column];
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Picks a prize part for a level-up; it has no desk limit and never returns a bonus coin.
	/// Columns 0 to 3 come at 40%, 20%, 10% and 30%, rows as in RandomSpecialCoin, and it always
	/// adds one to i_special_on_desk.
	/// </summary>
	public Transform RandomPrize() {
		i_special_on_desk							= i_special_on_desk + 1;
		
		float 	cc									= Random.value;
		
		int 	row									= 0;
		int		column								= 0;
		
		
		if (cc < 0.4)			column				= 0;
		else if (cc < 0.6)		column				= 1;
		else if (cc < 0.7)		column				= 2;
		else 					column				= 3;
		
		float dd									= Random.value;
		
		if (dd < 0.3)		row						= 0;
		else if (dd < 0.35)	row						= 1;
		else if (dd < 0.4)	row						= 2;
		else if (dd < 0.42)	row						= 3;
		else if (dd < 0.7)	row						= 4;
		else				row						= 5;
		
		return r_prizes[row*4 + column];
	}
	
	
	
	/// <summary>
	/// Recomputes the prize- and level-driven limits. For each set, the number of complete sets is
	/// the smallest of its four part counts, which also sets that set's prizeslock flag. Called
	/// from Start, level-ups, collected parts and each PRIZES GUI event.
	/// </summary>
	public void CalculatePrizeRelatedConfig() {
		// calculate i_special_coin_occur_frequency form
		int mini									= 0;
		
		int i										= 1;
		
		mini										= i_a_prize1[0];
		
		for (i = 1; i < 4; i++)
			mini									= mini <= i_a_prize1[i] ? mini : i_a_prize1[i];
		
		// Special interval is 30 - sets - level/10, floored at 15; 2 sets at level 25 give 30 - 2
		// - 2 = 26 drops.
		i_special_coin_occur_frequency				= 30 - mini - i_your_current_level/10;
		
		if (i_special_coin_occur_frequency < 15)
			i_special_coin_occur_frequency			= 15;
		
		prizeslock[0]								= mini > 0;
		
		mini										= i_a_prize2[0];

		for (i = 1; i < 4; i++)
			mini									= mini <= i_a_prize2[i] ? mini : i_a_prize2[i];
		
		// Side-light time is 10 + 2 per set, capped at 30; with no complete set the previous value
		// is kept, whether loaded or computed earlier.
		if (mini > 0){
			i_collected_sides						= 10 + mini*2;
			
			if (i_collected_sides > 30)
				i_collected_sides					= 30;
		}
		
		prizeslock[1]								= mini > 0;
		
		mini										= i_a_prize3[0];
		
		for (i = 1; i < 4; i++)
			mini									= mini <= i_a_prize3[i] ? mini : i_a_prize3[i];
		
		// Wall time is 15 + 2 per set + level/5, capped at 60.
		i_wall_time_lasting							= 15 + 2*mini + i_your_current_level/5;
		
		if (i_wall_time_lasting > 60)
			i_wall_time_lasting						= 60;
		
		prizeslock[2]								= mini > 0;
		
		mini										= i_a_prize4[0];
		
		for (i = 1; i < 4; i++)
			mini									= mini <= i_a_prize4[i] ? mini : i_a_prize4[i];
		
		// Free-coin cap is 60 + 20 per set + level/4, capped at 199; 1 set at level 8 gives 82.
		i_coin_given_every_day						= 60 + mini*20 + i_your_current_level/4;
		
		if (i_coin_given_every_day > 199)
			i_coin_given_every_day					= 199;
		
		prizeslock[3]								= mini > 0;
		
		mini										= i_a_prize5[0];
		
		for (i = 1; i < 4; i++)
			mini									= mini <= i_a_prize5[i] ? mini : i_a_prize5[i];
		
		// Seconds per free coin are 45 - sets - level/4, floored at 15.
		i_coin_reg_const							= 45 - mini - i_your_current_level/4;
		
		if (i_coin_reg_const < 15)
			i_coin_reg_const						= 15;
		
		prizeslock[4]								= mini > 0;
		
		mini										= i_a_prize6[0];
		
		for (i = 1; i < 4; i++)
			mini									= mini <= i_a_prize6[i] ? mini : i_a_prize6[i];
	
		// Extra points per special coin equal the set count, capped at 5.
		i_coin_extra_point							= mini;
		
		if (i_coin_extra_point > 5)
			i_coin_extra_point						= 5;
		
		prizeslock[5]								= mini > 0;
	}
	
	public int GetWallTimeLasting() {
		return i_wall_time_lasting;
	}
	
	/// <summary>
	/// Pays for a big coin and drops the giant coin with a random spin; other pos values change
	/// nothing, not even the special count.
	/// </summary>
	public void ForCoinBig(int inc, int pos) {
		Transform giant										= null;
		
		if (pos == 0){
			// pos 0 always pays. pos 9 pays only while the side lights are on; both give back the
			// special's place.
			i_special_on_desk = i_special_on_desk - 1;

            // Passes pos 0, so it credits without lighting a side marker.
            IncCoinRemain(inc, 0);

            giant											= Instantiate(r_giant_coin, new Vector3(8, 15, 0) + Random.onUnitSphere*1.5f, Quaternion.identity) as Transform;
			
			giant.Rotate(Random.value*360, Random.value*360, Random.value*360);
		}
		else if (pos == 9){
			i_special_on_desk = i_special_on_desk - 1;
			
			if (b_prize_sides){
				IncCoinRemain(inc, 0);
				
				giant										= Instantiate(r_giant_coin, new Vector3(8, 15, 0) + Random.onUnitSphere*1.5f, Quaternion.identity) as Transform;
				
				giant.Rotate(Random.value*360, Random.value*360, Random.value*360);
			}
		}
	}
	
	/// <summary>
	/// Pays for a spec coin at pos 0 or while the side lights are on, adding the extra points to
	/// both parts. inc 3 and inc2 2 with 2 extra points give +5 coins and +9 level progress and XP
	/// (5 from the coin credit, 4 more).
	/// </summary>
	public void ForCoinSpec(int inc, int inc2, int pos) {
		i_special_on_desk					= i_special_on_desk - 1;
		
		if (pos == 0 || b_prize_sides){
			IncCoinRemain(inc + i_coin_extra_point, 0);
			
			IncIYourLevelCount(inc2 + i_coin_extra_point);
		}
	}
	
	/// <summary>
	/// Spawns the bamboo wall at (1, -10, 0) when c is true or the side lights are on, and only
	/// when no wall is recorded.
	/// </summary>
	public void ForCoinWall(bool c) {
		i_special_on_desk					= i_special_on_desk - 1;
		
		if (c || b_prize_sides){
			if (r_wall_exist == false){
				r_wall_exist				= true;
				
				Instantiate(r_wall, new Vector3(1, -10, 0), Quaternion.identity);
			}
		}
	}

    /// <summary>
    /// Lets other code clear the wall flag so a new wall can spawn.
    /// </summary>
    public void ResetWallExist(bool c) => r_wall_exist = c;

    /// <summary>
    /// Adds inc to level progress and XP, not to coins, at pos 0 or while the side lights are on.
    /// </summary>
    public void ForCoinXP(int inc, int pos) {
		i_special_on_desk					= i_special_on_desk - 1;
		
		if (pos == 0 || b_prize_sides)
			IncIYourLevelCount(inc);
	}
	
	/// <summary>
	/// Credits a collected prize part: si's tens digit is the set (1 to 6) and its units digit the
	/// part (1 to 4), so si 43 adds to i_a_prize4[2]. co 1 always counts; other co values count
	/// only while the side lights are on.
	/// </summary>
	public void IncSpecial(int si, int co) {
		i_special_on_desk					= i_special_on_desk - 1;
		
        if (si == 11) {
            if (co == 1 || b_prize_sides) i_a_prize1[0]						= i_a_prize1[0] + 1;
        }
        else if (si == 12) {
            if (co == 1 || b_prize_sides) i_a_prize1[1]						= i_a_prize1[1] + 1;
        }
        else if (si == 13) {
            if (co == 1 || b_prize_sides) i_a_prize1[2]						= i_a_prize1[2] + 1;
        }
        else if (si == 14) {
            if (co == 1 || b_prize_sides) i_a_prize1[3]						= i_a_prize1[3] + 1;
        }
        else if (si == 21) {
            if (co == 1 || b_prize_sides) i_a_prize2[0]						= i_a_prize2[0] + 1;
        }
        else if (si == 22) {
            if (co == 1 || b_prize_sides) i_a_prize2[1]						= i_a_prize2[1] + 1;
        }
        else if (si == 23) {
            if (co == 1 || b_prize_sides) i_a_prize2[2]						= i_a_prize2[2] + 1;
        }
        else if (si == 24) {
            if (co == 1 || b_prize_sides) i_a_prize2[3]						= i_a_prize2[3] + 1;
        }
        else if (si == 31) {
            if (co == 1 || b_prize_sides) i_a_prize3[0]						= i_a_prize3[0] + 1;
        }
        else if (si == 32) {
            if (co == 1 || b_prize_sides) i_a_prize3[1]						= i_a_prize3[1] + 1;
        }
        else if (si == 33) {
            if (co == 1 || b_prize_sides) i_a_prize3[2]						= i_a_prize3[2] + 1;
        }
        else if (si == 34) {
            if (co == 1 || b_prize_sides) i_a_prize3[3]						= i_a_prize3[3] + 1;
        }
        else if (si == 41) {
            if (co == 1 || b_prize_sides) i_a_prize4[0]						= i_a_prize4[0] + 1;
        }
        else if (si == 42) {
            if (co == 1 || b_prize_sides) i_a_prize4[1]						= i_a_prize4[1] + 1;
        }
        else if (si == 43) {
            if (co == 1 || b_prize_sides) i_a_prize4[2]						= i_a_prize4[2] + 1;
        }
        else if (si == 44) {
            if (co == 1 || b_prize_sides) i_a_prize4[3]						= i_a_prize4[3] + 1;
        }
        else if (si == 51) {
            if (co == 1 || b_prize_sides) i_a_prize5[0]						= i_a_prize5[0] + 1;
        }
        else if (si == 52) {
            if (co == 1 || b_prize_sides) i_a_prize5[1]						= i_a_prize5[1] + 1;
        }
        else if (si == 53) {
            if (co == 1 || b_prize_sides) i_a_prize5[2]						= i_a_prize5[2] + 1;
        }
        else if (si == 54) {
            if (co == 1 || b_prize_sides) i_a_prize5[3]						= i_a_prize5[3] + 1;
        }
        else if (si == 61) {
            if (co == 1 || b_prize_sides) i_a_prize6[0]						= i_a_prize6[0] + 1;
        }
        else if (si == 62) {
            if (co == 1 || b_prize_sides) i_a_prize6[1]						= i_a_prize6[1] + 1;
        }
        else if (si == 63) {
            if (co == 1 || b_prize_sides) i_a_prize6[2]						= i_a_prize6[2] + 1;
        }
        else if (si == 64)
            if (co == 1 || b_prize_sides)
				 i_a_prize6[3]													= i_a_prize6[3] + 1;
		
		// A part lost at the sides (co 9) with the lights off gives a sad face and sound; every
		// other case takes the else branch, which recomputes the limits, restarts the special
		// count and plays the prize effect.
		if (co == 9 && !b_prize_sides){//gray
			if (i_panda_face != PANDA.ROLL && i_panda_face != PANDA.SCARY){
				i_panda_face								= PANDA.SAD;
				
				f_panda_face								= 0;
			}
			
			if (b_audio_play)
				transform.Find("prize_fall_sides").audio.Play();
		}	
		else{
			if (i_panda_face != PANDA.ROLL && i_panda_face != PANDA.SCARY){
				i_panda_face								= PANDA.STAR;
				
				f_panda_face								= 0;
			}
			
			CalculatePrizeRelatedConfig();
			
			i_special_coin_count							= 0;
			
			if (b_audio_play)
				transform.Find("get_prize_happy").audio.Play();
			
			// The prize effect does not replace a running bomb effect.
			if (texiao_coin_mark != 6){
				texiao_coin_mark							= 4;
				
				texiao_coin_num								= 0;
			}
		}
	}
	
	/// <summary>
	/// Starts the 10-frame bomb effect; mark 6 keeps prize and level-up effects from replacing it
	/// until CalledForTexiao clears the mark.
	/// </summary>
	public void ForBomb() {
		texiao_coin_mark 									= 6;
		
		texiao_bomb_num										= 0;//show texiao
	}
	
	/// <summary>
	/// Counts a coin in play; above 80 coins and with at least 30 s since the last bomb, it drops a
	/// bomb at (4, 18, 0), starts the rising force, scares the panda and plays the explosion. The
	/// 81st coin triggers it, and the next bomb waits another 30 s.
	/// </summary>
	public void IncCoinsCount() {
		i_coins_count										= i_coins_count + 1;
		
		if (i_coins_count > 80 && r_force_processingcount >= 30){
			r_force_processing								= true;
			
			r_force_processingcount 						= 0;
			
			Transform bomb									= Instantiate(r_bomb, new Vector3(4, 18, 0), Quaternion.identity) as Transform;
			
			bomb.Rotate(0, 0, 90);
			
			// SCARY is set here even over ROLL.
			i_panda_face 									= PANDA.SCARY;
			
			f_panda_face									= 0;
			
			// Play(66150) delays the sound by 66150 samples, 1.5 s at 44.1 kHz.
			transform.Find("bomb_explode").audio.Play(66150);
		}
	}
	
	public void DecCoinsCount() {
		i_coins_count										= i_coins_count - 1;
	}
	
	/// <summary>
	/// Lets other objects follow the sound toggle.
	/// </summary>
	public bool AudioSetting() {
		return b_audio_play;
	}
}
