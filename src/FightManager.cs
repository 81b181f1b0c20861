/*
 * Runs one dice-shaking table scene. Start loads sounds, sprites and an 80-entry outcome table,
 * rolls an opening result and sets up ads. A round goes Xoc (from a button or, with vibration on,
 * a strong accelerometer reading), then NgungLacdia, whose coroutine rolls three faces and unlocks
 * opening, then Mo, which reveals the dice and copies kq1..kq3 onto the Board. RandomXiNgau draws
 * three faces from 1 to 6, but first places any positive value held in con_tiep_theo,
 * con_tiep_theo1 and con_tiep_theo2 onto randomly chosen dice. It clears those fields after each
 * roll, so a value set by CheckRules or CheckNewRules1 affects only the next roll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Scene controller reached through SingletonMono; the flags chuaxoc, dangcho and canOpen carry the
/// round state between the button handlers, Update and the coroutine.
/// </summary>
public class FightManager : SingletonMono<FightManager>
{
	public GameObject mo;
	public GameObject up;
	public GameObject diaAnim;
	public GameObject btnXoc;
	public GameObject btnMo;
	public GameObject Board;
	public GameObject heo;
	/// <summary>
	/// Cached in Start from diaAnim so Xoc and Mo can set the "xoc" and "mo" bools without looking
	/// it up each time.
	/// </summary>
	private Animator diaAnimator;
	/// <summary>
	/// Dice-face sprites keyed 1 to 6, shown on the three dice under mo; the keys match the 1..6
	/// range that RandomXiNgau produces.
	/// </summary>
	private Dictionary<int, Sprite> hinh;
	/// <summary>
	/// Board sprites keyed 1 to 6, placed on the Board children named "1", "2" and "3".
	/// </summary>
	private Dictionary<int, Sprite> hinh1;
	/// <summary>
	/// kq1..kq3 hold the last roll, each from 1 to 6, and are what KiemTra shows on the Board after
	/// Mo.
	/// </summary>
	public int kq1;
	public int kq2;
	public int kq3;
	/// <summary>
	/// Set false by Xoc and back to true by Modia when the plate is opened.
	/// </summary>
	public bool chuaxoc;
	/// <summary>
	/// True from Xoc until Modia; while set, Update ignores the accelerometer so one shake cannot
	/// start a second round.
	/// </summary>
	public bool dangcho;
	/// <summary>
	/// Set only by the count coroutine after the new roll is in place, and cleared by Xoc, so Mo
	/// cannot reveal before the dice are rolled.
	/// </summary>
	private bool canOpen;
	public Dictionary<int, AudioClip> clips;
	/// <summary>
	/// Filled by AddRule with keys 1 to 80, each a list of three Loai that CheckNewRules1 copies
	/// into the forced values.
	/// </summary>
	private Dictionary<int,List<Loai>> dicRule ;
	public int loaidangdanh;
	/// <summary>
	/// Position in dicRule for CheckNewRules1; starts at 0 and then cycles through 1 to 80.
	/// </summary>
	private int lansoc;
	/// <summary>
	/// When false, RandomXiNgau discards any forced values before rolling; only SetTime sets it
	/// false.
	/// </summary>
	private bool useRule = true;
	/// <summary>
	/// Static, so it outlives this instance; Start creates the banner only while it compares equal
	/// to null, which with Unity's null check includes a destroyed component.
	/// </summary>
	public static AdMobPlugin admod = null;
	string AD_INTERSTITIAL_KEY = "YOUR_ADMOB_INTERSTITIAL_ID";
	string AD_UNI_KEY = "YOUR_ADMOB_BANNER_ID";
	/// <summary>
	/// NgayBuild, ThangBuild and NamBuild form the build day that SetTime measures against.
	/// </summary>
	public int NgayBuild = 3;
	public int ThangBuild = 12;
	public int NamBuild = 2015;
	void Start()
	{
		// Clips keyed 1 and 2; Random.Range(1, 3) below excludes its upper bound, so it picks one
		// of the two with equal odds.
		clips = new Dictionary<int, AudioClip> ();
		clips.Add (1, (AudioClip)Resources.Load ("Sound/home", typeof(AudioClip)));
		clips.Add (2, (AudioClip)Resources.Load ("Sound/main", typeof(AudioClip)));
		int rand = UnityEngine.Random.Range (1, 3);
		AudioClip clip = null;
		if(rand == 1)
		{
			clip = clips[1];
		}else
		{
			clip = clips[2];
		}
		// With mute on, the AudioSource is stopped and no clip is assigned; otherwise the chosen
		// clip plays on loop.
		if(HomeManager.mute == 1)
		{
			this.GetComponent<AudioSource>().Stop();
		}else
		{
			this.GetComponent<AudioSource>().clip = clip;
			this.GetComponent<AudioSource>().Play();
			this.GetComponent<AudioSource>().loop = true;
		}
		// The table must exist before any roll, since CheckNewRules1 reads it by index.
		dicRule = new Dictionary<int, List<Loai>>();
		AddRule ();
		// Starts with the dice view mo shown and the revealed view heo hidden, so the opening roll
		// below is visible before any shake.
		heo.SetActive(false);
		up.SetActive(false);
		mo.SetActive(true);
		diaAnimator = diaAnim.GetComponent<Animator>();
		hinh = new Dictionary<int, Sprite>();
		hinh.Add(1,(Sprite)Resources.Load("Sprites/1",typeof(Sprite)));
		hinh.Add(2,(Sprite)Resources.Load("Sprites/2",typeof(Sprite)));
		hinh.Add(3,(Sprite)Resources.Load("Sprites/3",typeof(Sprite)));
		hinh.Add(4,(Sprite)Resources.Load("Sprites/4",typeof(Sprite)));
		hinh.Add(5,(Sprite)Resources.Load("Sprites/5",typeof(Sprite)));
		hinh.Add(6,(Sprite)Resources.Load("Sprites/6",typeof(Sprite)));
		hinh1 = new Dictionary<int, Sprite>();
		hinh1.Add(1,(Sprite)Resources.Load("Sprites/Hinh/1",typeof(Sprite)));
		hinh1.Add(2,(Sprite)Resources.Load("Sprites/Hinh/2",typeof(Sprite)));
		hinh1.Add(3,(Sprite)Resources.Load("Sprites/Hinh/3",typeof(Sprite)));
		hinh1.Add(4,(Sprite)Resources.Load("Sprites/Hinh/4",typeof(Sprite)));
		hinh1.Add(5,(Sprite)Resources.Load("Sprites/Hinh/5",typeof(Sprite)));
		hinh1.Add(6,(Sprite)Resources.Load("Sprites/Hinh/6",typeof(Sprite)));
		// Rolls once so kq1..kq3 are valid before the Board loop reads hinh1 with them.
		RandomXiNgau();
		// Only children named "1", "2" or "3" are changed; any other child is left alone.
		for(int i = 0; i < Board.transform.childCount; i++)
		{
			if(Board.transform.GetChild(i).name == "1")
			{
				Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq1];
			}else if(Board.transform.GetChild(i).name == "2")
			{
				Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq2];
			}else if(Board.transform.GetChild(i).name == "3")
			{
				Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq3];
			}
		}
		chuaxoc = true;

		// On a later scene load with a live plugin, the banner is not created again; only a new ad
		// and interstitial are requested.
		if(admod==null)
		{
			admod = this.GetComponent<AdMobPlugin>();
			admod.CreateBanner(AD_UNI_KEY, AdMobPlugin.AdSize.SMART_BANNER, true, AD_INTERSTITIAL_KEY, false );
		}
		admod.RequestAd();
		// Subscribes to a static event, so OnDestroy must remove this handler or the event would
		// still call into this destroyed instance.
		AdMobPlugin.InterstitialLoaded += ShowInterstitial;
		admod.RequestInterstitial();
	}

	public void ShowBannerAdvertisement()
	{
		admod.ShowBanner();
	}

	/// <summary>
	/// Removes itself after showing, so each subscription in Start shows at most one interstitial.
	/// </summary>
	public void ShowInterstitial()
	{
		admod.ShowInterstitial();
		AdMobPlugin.InterstitialLoaded -= ShowInterstitial;
	}

	/// <summary>
	/// HandleInterstitialLoaded is paired across OnEnable and OnDisable, so it is subscribed only
	/// while the object is active.
	/// </summary>
	void OnEnable(){
		
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}
	void OnDisable(){
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}
	void OnDestroy(){
		AdMobPlugin.InterstitialLoaded -= ShowInterstitial;
	}
	void HandleInterstitialLoaded (){

	}

	/// <summary>
	/// Quits the app when the current date falls outside a window fixed in the check; the year and
	/// month are written into the condition, and only NgayBuild moves the start day.
	/// </summary>
	void SetTime()
	{
		DateTime dt = new DateTime(2015, 12, 25);
		DateTime buildTime = new DateTime (NamBuild, ThangBuild, NgayBuild);
		// Ticks from the build day to the fixed end day; it is zero or negative when the build day
		// is on or after that end day.
		long elapsedTicks = dt.Ticks - buildTime.Ticks;
		Debug.LogError ("elapsedTicks==" + elapsedTicks);
		if(DateTime.Now.Year != 2015 || (DateTime.Now.Month != 12 && DateTime.Now.Month != 12) ||  (((DateTime.Now.Day < NgayBuild && DateTime.Now.Month == 12) || (DateTime.Now.Day > 25 && DateTime.Now.Month == 12))))
		{
			Debug.LogError("time up -->quit!!!");
			Application.Quit();
			return;
		}
		TimeSpan myTimeSpan = new TimeSpan(elapsedTicks);
		// A zero or negative TimeSpan has every component at or below zero, so this turns rule
		// forcing off exactly when the build day is not before the end day.
		if(myTimeSpan.Days <= 0 && myTimeSpan.Hours <= 0 && myTimeSpan.Minutes <= 0 && myTimeSpan.Seconds <= 0)
		{
			useRule = false;
		}
		Debug.LogError ("useRule===" + useRule);
	}
	void Update()
	{
		// Shake detection only runs when the vibrate setting is on, and never while a round is
		// waiting to be opened.
		if(HomeManager.vibrate == 1)
		{
			if(!dangcho)
			{
				Vector3 dir = Vector3.zero;

				// Only the device x and y axes count. For example, x = 0.8 and y = 0.7 give 0.64 +
				// 0.49 = 1.13, which is above 1 and starts a round; a phone lying still reads
				// about 0 on both.
				dir.x = -Input.acceleration.y ;
				dir.z = Input.acceleration.x;

				if (dir.sqrMagnitude > 1)
				{
					Handheld.Vibrate();
					Xoc();
				}
			}
		}
		// On Android the Escape key returns to the "Home" scene; it is read with GetKey, so it is
		// true on every frame the key is held.
		if (Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				Application.LoadLevel("Home");
			}
		}
	}
	/// <summary>
	/// Starts a round: shows the shaking plate, swaps the shake button for the open button and
	/// locks opening until NgungLacdia's coroutine has rolled.
	/// </summary>
	public void Xoc()
	{
		heo.SetActive(false);
		diaAnim.gameObject.SetActive (true);
		canOpen = false;
		diaAnim.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		chuaxoc = false;
		dangcho = true;
		btnMo.SetActive(true);
		btnXoc.SetActive(false);
		diaAnimator.SetBool ("xoc",true);
	}
	public void Mo()
	{
		// Ignored until the count coroutine has rolled, so a quick tap cannot open on the previous
		// result.
		if(canOpen)
		{
			heo.SetActive(true);
			diaAnim.gameObject.SetActive (false);
			diaAnim.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			btnMo.SetActive(false);
			btnXoc.SetActive(true);
			mo.SetActive(true);
			diaAnimator.SetBool("mo",true);
			// Modia resets dangcho so the next shake is detected, and KiemTra then shows the
			// rolled kq values on the Board.
			Modia();
			KiemTra();
		}
	}
	/// <summary>
	/// Ends a round's waiting state; Mo calls it after the reveal.
	/// </summary>
	public void Modia()
	{
		chuaxoc = true;
		dangcho = false;
		up.SetActive(false);
	}

	/// <summary>
	/// Hides both the dice view and up.
	/// </summary>
	public void Lacdia()
	{
		up.SetActive(false);
		mo.SetActive(false);
	}

	/// <summary>
	/// Starts the delayed roll; opening stays locked until it finishes.
	/// </summary>
	public void NgungLacdia()
	{
		StartCoroutine(count());
	}

	IEnumerator count()
	{
		// Waits 0.48 s before showing the dice again and rolling.
		yield return new WaitForSeconds(0.48f);
		up.SetActive(false);
		mo.SetActive(true);
		// The roll must happen before canOpen is set, so Mo always reveals the new kq values.
		RandomXiNgau();
		canOpen = true;
	}
	public void RandomXiNgau()
	{
		// With rules on, any forced values are kept; with rules off, they are wiped so every die
		// is purely random.
		if(useRule)
		{
		}else
		{
			con_tiep_theo = -1;
			con_tiep_theo1 = -1;
			con_tiep_theo2 = -1;
		}
		// Random.Range with ints excludes the max, so each die is 1 to 6, matching the keys of
		// hinh and hinh1.
		int rand1 = UnityEngine.Random.Range(1,7);
		int rand2 = UnityEngine.Random.Range(1,7);
		int rand3 = UnityEngine.Random.Range(1,7);

		// ran picks which die takes the first forced value: 0 to 2 (30%) die 1, 3 to 5 (30%) die
		// 2, 6 to 9 (40%) die 3. ran2 below 5 (50%) decides which remaining die gets the second
		// value; the third value takes the die left over.
		int ran = UnityEngine.Random.Range (0, 10);
		int ran2 = UnityEngine.Random.Range (0, 10);
		if(ran < 3)
		{
			// A forced value is used only if it is positive, and each later value only if the one
			// before it was used. For example, values 2, 5, -1 with ran = 4 and ran2 = 7 give
			// rand2 = 2, rand3 = 5, and rand1 stays random.
			if(con_tiep_theo > 0)
			{
				rand1 = con_tiep_theo;
				if(con_tiep_theo1 > 0)
				{
					if(ran2 < 5)
					{
						rand2 = con_tiep_theo1;
						if(con_tiep_theo2 > 0)
						{
							rand3 = con_tiep_theo2;
						}
					}else
					{
						rand3 = con_tiep_theo1;
						if(con_tiep_theo2 > 0)
						{
							rand2 = con_tiep_theo2;
						}
					}				
				}
			}
		}else if(ran < 6)
		{
			if(con_tiep_theo > 0)
			{
				rand2 = con_tiep_theo;
				if(con_tiep_theo1 > 0)
				{
					if(ran2 < 5)
					{
						rand1 = con_tiep_theo1;
						if(con_tiep_theo2 > 0)
						{
							rand3 = con_tiep_theo2;
						}
					}else
					{
						rand3 = con_tiep_theo1;
						if(con_tiep_theo2 > 0)
						{
							rand1 = con_tiep_theo2;
						}
					}				
				}
			}
		}else
		{	
			if(con_tiep_theo > 0)
			{
				rand3 = con_tiep_theo;
				if(con_tiep_theo1 > 0)
				{
					if(ran2 < 5)
					{
						rand1 = con_tiep_theo1;
						if(con_tiep_theo2 > 0)
						{
							rand2 = con_tiep_theo2;
						}
						
					}else
					{
						rand2 = con_tiep_theo1;
						if(con_tiep_theo2 > 0)
						{
							rand1 = con_tiep_theo2;
						}
						
					}				
				}
			}
		}
		// Forced values come from Loai casts, so they must be valid hinh keys from 1 to 6, or
		// hinh[index] below throws KeyNotFoundException.
		kq1 = rand1;
		kq2 = rand2;
		kq3 = rand3;
		// FindChild returns null if a child with that name is missing under mo, which makes
		// .gameObject throw.
		SetHinhChoXiNgau(mo.transform.FindChild("xingau1").gameObject,rand1);
		SetHinhChoXiNgau(mo.transform.FindChild("xingau2").gameObject,rand2);
		SetHinhChoXiNgau(mo.transform.FindChild("xingau3").gameObject,rand3);
		// Cleared after every roll, so one set of forced values shapes a single result.
		con_tiep_theo = -1;
		con_tiep_theo1= -1;
		con_tiep_theo2= -1;
	}
	/// <summary>
	/// Copies kq1..kq3 onto the Board children named "1", "2" and "3", the same way Start does.
	/// </summary>
	void KiemTra()
	{
		for(int i = 0; i < Board.transform.childCount; i++)
		{
			if(Board.transform.GetChild(i).name == "1")
			{
				Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq1];
			}else if(Board.transform.GetChild(i).name == "2")
			{
				Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq2];
			}else if(Board.transform.GetChild(i).name == "3")
			{
				Board.transform.GetChild(i).GetComponent<UI2DSprite>().sprite2D = hinh1[kq3];
			}
		}
	}
	void ClearBoard()
	{
		// Destroy is deferred to the end of the frame, so childCount does not shrink during the
		// loop and every grandchild of Board is visited.
		for (int i = 0; i < Board.transform.childCount; i++) {
			for (int j = 0; j < Board.transform.GetChild(i).childCount; j++) {
				Destroy (Board.transform.GetChild(i).GetChild(j).gameObject);
			}
		}
	}
	void SetHinhChoXiNgau(GameObject xingau, int index)
	{
		// Each die gets a random tilt between -15 and 15 degrees about z, so repeated faces do not
		// look identical.
		xingau.transform.eulerAngles = new Vector3(0,0,UnityEngine.Random.Range(-15f,15f));
		xingau.GetComponent<SpriteRenderer>().sprite = hinh[index];
	}

	/// <summary>
	/// mang_rule_da_co and lan track CheckRules' fixed cycle; lan is the next step from 1 to 5.
	/// </summary>
	Dictionary<int,Loai> mang_rule_da_co = new Dictionary<int, Loai>();
	int lan = 1;
	private Loai con_de_so_sanh = Loai.Bau;
	/// <summary>
	/// Forced faces for the next RandomXiNgau, where -1 means none; any value above 0 is forced.
	/// </summary>
	private int con_tiep_theo = -1;
	private int con_tiep_theo1 = -1;
	private int con_tiep_theo2 = -1;
	/// <summary>
	/// When loai equals con_de_so_sanh (Bau) and nothing is already pending, queues the next value
	/// of the cycle Nai, Cua, Ga, Tom, Ca as the forced value for the first die.
	/// </summary>
	void CheckRules(int loai)
	{
		// After five steps the map holds 5 entries, so the next call clears it and restarts at lan
		// 1 before matching; lan never reaches 6 here.
		if(mang_rule_da_co.Count >= 5)
		{
			mang_rule_da_co.Clear ();
			lan = 1;
		}
		// The con_tiep_theo < 0 check stops a second match from replacing a value that has not
		// been rolled yet.
		if(loai == (int)con_de_so_sanh && con_tiep_theo < 0)
		{
			if(lan == 1)
			{
				mang_rule_da_co.Add(lan, Loai.Nai);
				lan++;
				con_tiep_theo = (int)Loai.Nai;
			}else if(lan == 2)
			{
				mang_rule_da_co.Add(lan, Loai.Cua);
				lan++;
				con_tiep_theo = (int)Loai.Cua;
			}else if(lan == 3)
			{
				mang_rule_da_co.Add(lan, Loai.Ga);
				lan++;
				con_tiep_theo = (int)Loai.Ga;
			}else if(lan == 4)
			{
				mang_rule_da_co.Add(lan, Loai.Tom);
				lan++;
				con_tiep_theo = (int)Loai.Tom;
			}else if(lan == 5)
			{
				mang_rule_da_co.Add(lan, Loai.Ca);
				lan++;
				con_tiep_theo = (int)Loai.Ca;
			}
		}
	}

	/// <summary>
	/// Loads dicRule[lansoc] into the three forced values and advances. The first call looks up key
	/// 0, finds nothing and only logs; from then on it steps through 1 to 80. At 80 it loads that
	/// entry, resets to 0, and the increment makes the next lookup 1.
	/// </summary>
	void CheckNewRules1()
	{
		Debug.LogError ("lan soc=" + lansoc);
		if (lansoc < 80) {
			if (dicRule.ContainsKey(lansoc)) {
				// List order matters: item 0 goes to the randomly chosen first die, and items 1
				// and 2 fill the other two as RandomXiNgau decides.
				con_tiep_theo = (int)dicRule [lansoc] [0];
				con_tiep_theo1 = (int)dicRule [lansoc] [1];
				con_tiep_theo2 = (int)dicRule [lansoc] [2];
			} else {
				Debug.LogError ("dic rule not contain key==" + lansoc);
			}
		}else if(lansoc == 80)
		{
			if (dicRule.ContainsKey(lansoc)) {
				con_tiep_theo = (int)dicRule [lansoc] [0];
				con_tiep_theo1 = (int)dicRule [lansoc] [1];
				con_tiep_theo2 = (int)dicRule [lansoc] [2];
			} else {
				Debug.LogError ("dic rule not contain key==" + lansoc);
			}
			lansoc = 0;
		}
		lansoc++;
	}
	/// <summary>
	/// Builds 80 fixed three-face outcomes keyed 1 to 80, the range CheckNewRules1 cycles through;
	/// the indexer assignment overwrites existing keys rather than throwing if it runs again.
	/// </summary>
	void AddRule(){
		List<Loai> xucxac1 = new List<Loai>();
		xucxac1.Add(Loai.Nai);
		xucxac1.Add(Loai.Cua);
		xucxac1.Add(Loai.Ga);
		dicRule[1] = xucxac1;
		List<Loai> xucxac2 = new List<Loai>();
		xucxac2.Add(Loai.Cua);
		xucxac2.Add(Loai.Bau);
		xucxac2.Add(Loai.Ca);
		dicRule[2] = xucxac2;
		List<Loai> xucxac3 = new List<Loai>();
		xucxac3.Add(Loai.Nai);
		xucxac3.Add(Loai.Tom);
		xucxac3.Add(Loai.Ga);
		dicRule[3] = xucxac3;
		List<Loai> xucxac4 = new List<Loai>();
		xucxac4.Add(Loai.Nai);
		xucxac4.Add(Loai.Bau);
		xucxac4.Add(Loai.Ca);
		dicRule[4] = xucxac4;
		List<Loai> xucxac5 = new List<Loai>();
		xucxac5.Add(Loai.Tom);
		xucxac5.Add(Loai.Bau);
		xucxac5.Add(Loai.Bau);
		dicRule[5] = xucxac5;
		List<Loai> xucxac6 = new List<Loai>();
		xucxac6.Add(Loai.Nai);
		xucxac6.Add(Loai.Nai);
		xucxac6.Add(Loai.Ga);
		dicRule[6] = xucxac6;
		List<Loai> xucxac7 = new List<Loai>();
		xucxac7.Add(Loai.Tom);
		xucxac7.Add(Loai.Cua);
		xucxac7.Add(Loai.Ca);
		dicRule[7] = xucxac7;
		List<Loai> xucxac8 = new List<Loai>();
		xucxac8.Add(Loai.Tom);
		xucxac8.Add(Loai.Cua);
		xucxac8.Add(Loai.Ga);
		dicRule[8] = xucxac8;
		List<Loai> xucxac9 = new List<Loai>();
		xucxac9.Add(Loai.Ga);
		xucxac9.Add(Loai.Cua);
		xucxac9.Add(Loai.Ga);
		dicRule[9] = xucxac9;
		List<Loai> xucxac10 = new List<Loai>();
		xucxac10.Add(Loai.Nai);
		xucxac10.Add(Loai.Bau);
		xucxac10.Add(Loai.Bau);
		dicRule[10] = xucxac10;
		List<Loai> xucxac11 = new List<Loai>();
		xucxac11.Add(Loai.Ca);
		xucxac11.Add(Loai.Tom);
		xucxac11.Add(Loai.Cua);
		dicRule[11] = xucxac11;
		List<Loai> xucxac12 = new List<Loai>();
		xucxac12.Add(Loai.Cua);
		xucxac12.Add(Loai.Tom);
		xucxac12.Add(Loai.Nai);
		dicRule[12] = xucxac12;
		List<Loai> xucxac13 = new List<Loai>();
		xucxac13.Add(Loai.Bau);
		xucxac13.Add(Loai.Tom);
		xucxac13.Add(Loai.Nai);
		dicRule[13] = xucxac13;
		List<Loai> xucxac14 = new List<Loai>();
		xucxac14.Add(Loai.Nai);
		xucxac14.Add(Loai.Ga);
		xucxac14.Add(Loai.Ca);
		dicRule[14] = xucxac14;
		List<Loai> xucxac15 = new List<Loai>();
		xucxac15.Add(Loai.Ga);
		xucxac15.Add(Loai.Tom);
		xucxac15.Add(Loai.Cua);
		dicRule[15] = xucxac15;
		List<Loai> xucxac16 = new List<Loai>();
		xucxac16.Add(Loai.Cua);
		xucxac16.Add(Loai.Ca);
		xucxac16.Add(Loai.Bau);
		dicRule[16] = xucxac16;
		List<Loai> xucxac17 = new List<Loai>();
		xucxac17.Add(Loai.Ga);
		xucxac17.Add(Loai.Nai);
		xucxac17.Add(Loai.Tom);
		dicRule[17] = xucxac17;
		List<Loai> xucxac18 = new List<Loai>();
		xucxac18.Add(Loai.Bau);
		xucxac18.Add(Loai.Cua);
		xucxac18.Add(Loai.Nai);
		dicRule[18] = xucxac18;
		List<Loai> xucxac19 = new List<Loai>();
		xucxac19.Add(Loai.Nai);
		xucxac19.Add(Loai.Bau);
		xucxac19.Add(Loai.Bau);
		dicRule[19] = xucxac19;
		List<Loai> xucxac20 = new List<Loai>();
		xucxac20.Add(Loai.Tom);
		xucxac20.Add(Loai.Tom);
		xucxac20.Add(Loai.Tom);
		// Some entries repeat one face on all three dice, such as this one and those at keys 40,
		// 52, 70 and 80.
		dicRule[20] = xucxac20;
		List<Loai> xucxac21 = new List<Loai>();
		xucxac21.Add(Loai.Ca);
		xucxac21.Add(Loai.Nai);
		xucxac21.Add(Loai.Tom);
		dicRule[21] = xucxac21;
		List<Loai> xucxac22 = new List<Loai>();
		xucxac22.Add(Loai.Cua);
		xucxac22.Add(Loai.Bau);
		xucxac22.Add(Loai.Ga);
		dicRule[22] = xucxac22;
		List<Loai> xucxac23 = new List<Loai>();
		xucxac23.Add(Loai.Nai);
		xucxac23.Add(Loai.Tom);
		xucxac23.Add(Loai.Ga);
		dicRule[23] = xucxac23;
		List<Loai> xucxac24 = new List<Loai>();
		xucxac24.Add(Loai.Nai);
		xucxac24.Add(Loai.Bau);
		xucxac24.Add(Loai.Ca);
		dicRule[24] = xucxac24;
		List<Loai> xucxac25 = new List<Loai>();
		xucxac25.Add(Loai.Tom);
		xucxac25.Add(Loai.Ga);
		xucxac25.Add(Loai.Bau);
		dicRule[25] = xucxac25;
		List<Loai> xucxac26 = new List<Loai>();
		xucxac26.Add(Loai.Bau);
		xucxac26.Add(Loai.Nai);
		xucxac26.Add(Loai.Ga);
		dicRule[26] = xucxac26;
		List<Loai> xucxac27 = new List<Loai>();
		xucxac27.Add(Loai.Tom);
		xucxac27.Add(Loai.Cua);
		xucxac27.Add(Loai.Nai);
		dicRule[27] = xucxac27;
		List<Loai> xucxac28 = new List<Loai>();
		xucxac28.Add(Loai.Tom);
		xucxac28.Add(Loai.Bau);
		xucxac28.Add(Loai.Nai);
		dicRule[28] = xucxac28;
		List<Loai> xucxac29 = new List<Loai>();
		xucxac29.Add(Loai.Ca);
		xucxac29.Add(Loai.Nai);
		xucxac29.Add(Loai.Ga);
		dicRule[29] = xucxac29;
		List<Loai> xucxac30 = new List<Loai>();
		xucxac30.Add(Loai.Ga);
		xucxac30.Add(Loai.Tom);
		xucxac30.Add(Loai.Ga);
		dicRule[30] = xucxac30;
		List<Loai> xucxac31 = new List<Loai>();
		xucxac31.Add(Loai.Bau);
		xucxac31.Add(Loai.Cua);
		xucxac31.Add(Loai.Tom);
		dicRule[31] = xucxac31;
		List<Loai> xucxac32 = new List<Loai>();
		xucxac32.Add(Loai.Nai);
		xucxac32.Add(Loai.Tom);
		xucxac32.Add(Loai.Ca);
		dicRule[32] = xucxac32;
		List<Loai> xucxac33 = new List<Loai>();
		xucxac33.Add(Loai.Tom);
		xucxac33.Add(Loai.Tom);
		xucxac33.Add(Loai.Ca);
		dicRule[33] = xucxac33;
		List<Loai> xucxac34 = new List<Loai>();
		xucxac34.Add(Loai.Bau);
		xucxac34.Add(Loai.Bau);
		xucxac34.Add(Loai.Cua);
		dicRule[34] = xucxac34;
		List<Loai> xucxac35 = new List<Loai>();
		xucxac35.Add(Loai.Ca);
		xucxac35.Add(Loai.Bau);
		xucxac35.Add(Loai.Bau);
		dicRule[35] = xucxac35;
		List<Loai> xucxac36 = new List<Loai>();
		xucxac36.Add(Loai.Nai);
		xucxac36.Add(Loai.Cua);
		xucxac36.Add(Loai.Bau);
		dicRule[36] = xucxac36;
		List<Loai> xucxac37 = new List<Loai>();
		xucxac37.Add(Loai.Nai);
		xucxac37.Add(Loai.Bau);
		xucxac37.Add(Loai.Bau);
		dicRule[37] = xucxac37;
		List<Loai> xucxac38 = new List<Loai>();
		xucxac38.Add(Loai.Tom);
		xucxac38.Add(Loai.Ga);
		xucxac38.Add(Loai.Ga);
		dicRule[38] = xucxac38;
		List<Loai> xucxac39 = new List<Loai>();
		xucxac39.Add(Loai.Bau);
		xucxac39.Add(Loai.Ca);
		xucxac39.Add(Loai.Ga);
		dicRule[39] = xucxac39;
		List<Loai> xucxac40 = new List<Loai>();
		xucxac40.Add(Loai.Ca);
		xucxac40.Add(Loai.Ca);
		xucxac40.Add(Loai.Ca);
		dicRule[40] = xucxac40;
		List<Loai> xucxac41 = new List<Loai>();
		xucxac41.Add(Loai.Nai);
		xucxac41.Add(Loai.Cua);
		xucxac41.Add(Loai.Tom);
		dicRule[41] = xucxac41;
		List<Loai> xucxac42 = new List<Loai>();
		xucxac42.Add(Loai.Nai);
		xucxac42.Add(Loai.Bau);
		xucxac42.Add(Loai.Ga);
		dicRule[42] = xucxac42;
		List<Loai> xucxac43 = new List<Loai>();
		xucxac43.Add(Loai.Nai);
		xucxac43.Add(Loai.Tom);
		xucxac43.Add(Loai.Cua);
		dicRule[43] = xucxac43;
		List<Loai> xucxac44 = new List<Loai>();
		xucxac44.Add(Loai.Nai);
		xucxac44.Add(Loai.Tom);
		xucxac44.Add(Loai.Tom);
		dicRule[44] = xucxac44;
		List<Loai> xucxac45 = new List<Loai>();
		xucxac45.Add(Loai.Tom);
		xucxac45.Add(Loai.Ca);
		xucxac45.Add(Loai.Ca);
		dicRule[45] = xucxac45;
		List<Loai> xucxac46 = new List<Loai>();
		xucxac46.Add(Loai.Cua);
		xucxac46.Add(Loai.Tom);
		xucxac46.Add(Loai.Ga);
		dicRule[46] = xucxac46;
		List<Loai> xucxac47 = new List<Loai>();
		xucxac47.Add(Loai.Nai);
		xucxac47.Add(Loai.Bau);
		xucxac47.Add(Loai.Bau);
		dicRule[47] = xucxac47;
		List<Loai> xucxac48 = new List<Loai>();
		xucxac48.Add(Loai.Tom);
		xucxac48.Add(Loai.Ga);
		xucxac48.Add(Loai.Ga);
		dicRule[48] = xucxac48;
		List<Loai> xucxac49 = new List<Loai>();
		xucxac49.Add(Loai.Tom);
		xucxac49.Add(Loai.Cua);
		xucxac49.Add(Loai.Ca);
		dicRule[49] = xucxac49;
		List<Loai> xucxac50 = new List<Loai>();
		xucxac50.Add(Loai.Tom);
		xucxac50.Add(Loai.Cua);
		xucxac50.Add(Loai.Nai);
		dicRule[50] = xucxac50;
		List<Loai> xucxac51 = new List<Loai>();
		xucxac51.Add(Loai.Nai);
		xucxac51.Add(Loai.Cua);
		xucxac51.Add(Loai.Ga);
		dicRule[51] = xucxac51;
		List<Loai> xucxac52 = new List<Loai>();
		xucxac52.Add(Loai.Nai);
		xucxac52.Add(Loai.Nai);
		xucxac52.Add(Loai.Nai);
		dicRule[52] = xucxac52;
		List<Loai> xucxac53 = new List<Loai>();
		xucxac53.Add(Loai.Ca);
		xucxac53.Add(Loai.Tom);
		xucxac53.Add(Loai.Ga);
		dicRule[53] = xucxac53;
		List<Loai> xucxac54 = new List<Loai>();
		xucxac54.Add(Loai.Nai);
		xucxac54.Add(Loai.Cua);
		xucxac54.Add(Loai.Nai);
		dicRule[54] = xucxac54;
		List<Loai> xucxac55 = new List<Loai>();
		xucxac55.Add(Loai.Cua);
		xucxac55.Add(Loai.Bau);
		xucxac55.Add(Loai.Bau);
		dicRule[55] = xucxac55;
		List<Loai> xucxac56 = new List<Loai>();
		xucxac56.Add(Loai.Ca);
		xucxac56.Add(Loai.Ca);
		xucxac56.Add(Loai.Bau);
		dicRule[56] = xucxac56;
		List<Loai> xucxac57 = new List<Loai>();
		xucxac57.Add(Loai.Bau);
		xucxac57.Add(Loai.Cua);
		xucxac57.Add(Loai.Bau);
		dicRule[57] = xucxac57;
		List<Loai> xucxac58 = new List<Loai>();
		xucxac58.Add(Loai.Ca);
		xucxac58.Add(Loai.Cua);
		xucxac58.Add(Loai.Ga);
		dicRule[58] = xucxac58;
		List<Loai> xucxac59 = new List<Loai>();
		xucxac59.Add(Loai.Ca);
		xucxac59.Add(Loai.Nai);
		xucxac59.Add(Loai.Ca);
		dicRule[59] = xucxac59;
		List<Loai> xucxac60 = new List<Loai>();
		xucxac60.Add(Loai.Ga);
		xucxac60.Add(Loai.Cua);
		xucxac60.Add(Loai.Ca);
		dicRule[60] = xucxac60;
		List<Loai> xucxac61 = new List<Loai>();
		xucxac61.Add(Loai.Nai);
		xucxac61.Add(Loai.Ca);
		xucxac61.Add(Loai.Ca);
		dicRule[61] = xucxac61;
		List<Loai> xucxac62 = new List<Loai>();
		xucxac62.Add(Loai.Tom);
		xucxac62.Add(Loai.Bau);
		xucxac62.Add(Loai.Tom);
		dicRule[62] = xucxac62;
		List<Loai> xucxac63 = new List<Loai>();
		xucxac63.Add(Loai.Nai);
		xucxac63.Add(Loai.Ca);
		xucxac63.Add(Loai.Cua);
		dicRule[63] = xucxac63;
		List<Loai> xucxac64 = new List<Loai>();
		xucxac64.Add(Loai.Tom);
		xucxac64.Add(Loai.Cua);
		xucxac64.Add(Loai.Tom);
		dicRule[64] = xucxac64;
		List<Loai> xucxac65 = new List<Loai>();
		xucxac65.Add(Loai.Ga);
		xucxac65.Add(Loai.Ca);
		xucxac65.Add(Loai.Cua);
		dicRule[65] = xucxac65;
		List<Loai> xucxac66 = new List<Loai>();
		xucxac66.Add(Loai.Nai);
		xucxac66.Add(Loai.Ca);
		xucxac66.Add(Loai.Cua);
		dicRule[66] = xucxac66;
		List<Loai> xucxac67 = new List<Loai>();
		xucxac67.Add(Loai.Tom);
		xucxac67.Add(Loai.Ga);
		xucxac67.Add(Loai.Nai);
		dicRule[67] = xucxac67;
		List<Loai> xucxac68 = new List<Loai>();
		xucxac68.Add(Loai.Bau);
		xucxac68.Add(Loai.Cua);
		xucxac68.Add(Loai.Cua);
		dicRule[68] = xucxac68;
		List<Loai> xucxac69 = new List<Loai>();
		xucxac69.Add(Loai.Ca);
		xucxac69.Add(Loai.Ca);
		xucxac69.Add(Loai.Bau);
		dicRule[69] = xucxac69;
		List<Loai> xucxac70 = new List<Loai>();
		xucxac70.Add(Loai.Ga);
		xucxac70.Add(Loai.Ga);
		xucxac70.Add(Loai.Ga);
		dicRule[70] = xucxac70;
		List<Loai> xucxac71 = new List<Loai>();
		xucxac71.Add(Loai.Nai);
		xucxac71.Add(Loai.Nai);
		xucxac71.Add(Loai.Tom);
		dicRule[71] = xucxac71;
		List<Loai> xucxac72 = new List<Loai>();
		xucxac72.Add(Loai.Ga);
		xucxac72.Add(Loai.Bau);
		xucxac72.Add(Loai.Ca);
		dicRule[72] = xucxac72;
		List<Loai> xucxac73 = new List<Loai>();
		xucxac73.Add(Loai.Ca);
		xucxac73.Add(Loai.Cua);
		xucxac73.Add(Loai.Ga);
		dicRule[73] = xucxac73;
		List<Loai> xucxac74 = new List<Loai>();
		xucxac74.Add(Loai.Ca);
		xucxac74.Add(Loai.Ga);
		xucxac74.Add(Loai.Ca);
		dicRule[74] = xucxac74;
		List<Loai> xucxac75 = new List<Loai>();
		xucxac75.Add(Loai.Nai);
		xucxac75.Add(Loai.Bau);
		xucxac75.Add(Loai.Tom);
		dicRule[75] = xucxac75;
		List<Loai> xucxac76 = new List<Loai>();
		xucxac76.Add(Loai.Ca);
		xucxac76.Add(Loai.Bau);
		xucxac76.Add(Loai.Ga);
		dicRule[76] = xucxac76;
		List<Loai> xucxac77 = new List<Loai>();
		xucxac77.Add(Loai.Tom);
		xucxac77.Add(Loai.Bau);
		xucxac77.Add(Loai.Ca);
		dicRule[77] = xucxac77;
		List<Loai> xucxac78 = new List<Loai>();
		xucxac78.Add(Loai.Cua);
		xucxac78.Add(Loai.Cua);
		xucxac78.Add(Loai.Nai);
		dicRule[78] = xucxac78;
		List<Loai> xucxac79 = new List<Loai>();
		xucxac79.Add(Loai.Tom);
		xucxac79.Add(Loai.Bau);
		xucxac79.Add(Loai.Ca);
		dicRule[79] = xucxac79;
		List<Loai> xucxac80 = new List<Loai>();
		xucxac80.Add(Loai.Bau);
		xucxac80.Add(Loai.Bau);
		xucxac80.Add(Loai.Bau);
		// Key 80 is the last entry; CheckNewRules1 wraps back to key 1 after reading it.
		dicRule[80] = xucxac80;

	}
}
