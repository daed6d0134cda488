/*
 * Runs one pizza-selling level scene. Start finds the HUD, pause, level-complete and level-fail
 * textures by name, scales them from a 1280×800 design to the screen, parks the panels off screen
 * or inactive, and starts a repeating timer that drains ColdLevel from 100. Update redraws the
 * cold bar and sales counter each frame, routes each tap to whichever button rect contains it, and
 * ends the level once SalesFinihed reaches TargetSale. FixedUpdate pulses the alpha of the alert
 * and warning textures, which all share one alpha value and one direction flag. Progress passes to
 * other scenes through PlayerPrefs keys such as SelectedCycle, TodaySale, TotalMoney and
 * TotalUnlockedlevels.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Percentage from 0 to 100 shown by the cold bar; Start sets it to 100 and HeatEffect lowers
	/// it by one per tick, never below 0.
	/// </summary>
	public int ColdLevel;

	public GameObject LCParent;

	public GameObject LFParent;

	public GameObject PParent;

	/// <summary>
	/// Hidden while the pause, complete or fail panels are up, and shown again by Resume.
	/// </summary>
	public GameObject inGameHUD;

	private GUITexture TaskBG;

	private GUITexture PauseHUD;

	private GUITexture CoolBar;

	private GUITexture CoolBarFrame;

	private GUITexture DollerBG;

	private GUITexture TimerBG;

	/// <summary>
	/// Warning texture shown when ColdLevel falls below 50, unless CoolingDown is showing.
	/// </summary>
	private GUITexture FreezNow;

	private GUITexture CoolingDown;

	private GUITexture LCBG;

	private GUITexture LCNext;

	private GUITexture LCHome;

	private GUITexture LCStore;

	private GUITexture LCmGames;

	private GUITexture LCShare;

	private GUITexture beach2;

	public GUITexture LFBG;

	public GUITexture LFRetry;

	public GUITexture LFHome;

	public GUITexture LFmGames;

	private GUITexture PBG;

	private GUITexture PResume;

	private GUITexture PHome;

	private GUITexture PSettings;

	private GUITexture PRestart;

	private GUITexture PMgames;

	private GUITexture PSound;

	private GUIText ColdLevelText;

	private GUIText SalesText;

	private GUIText TaskText;

	private GUIText AlertText;

	public int CurrentLevel;

	public int TargetSale;

	/// <summary>
	/// Compared each frame with TargetSale in Update; reaching it completes the level.
	/// </summary>
	public int SalesFinihed;

	/// <summary>
	/// Set once the level ends either way; both flags block the pause button, and LevelFail does
	/// nothing once either is set.
	/// </summary>
	private bool LevelCompleted;

	private bool LevelFailed;

	/// <summary>
	/// Cool bar width in screen pixels at 100 percent, captured after scaling in Start; Update
	/// scales it by ColdLevel.
	/// </summary>
	private float ColdBarMaxWidth;

	public GUIText LCMoney;

	public GUIText LCTotalSales;

	public GUIText LFMoney;

	public GUIText LFTotalSales;

	public Renderer JackDress;

	public Renderer JackCap;

	public Renderer CycleTex;

	public Material[] JacKDressMat;

	public Material[] JackCapMat;

	public Material[] CycleTexMat;

	public GameObject[] FrontParts;

	public GameObject[] BodyParts;

	public AudioClip LCAudio;

	public AudioSource BgSource;

	/// <summary>
	/// Shared by all three fades in FixedUpdate, so textures enabled together pulse in step and
	/// each one steps alpha once per tick.
	/// </summary>
	private bool increment;

	private float alpha;

	public GUITexture HelpBG;

	public GUITexture StartBtn;

	/// <summary>
	/// Seconds between HeatEffect ticks, indexed by SelectedCycle minus one, so cycles 1 to 5 are
	/// covered; cycle 1 drains 100 to 0 in 100 × 0.4 = 40 s, cycle 5 in 70 s.
	/// </summary>
	public float[] CoolingFactor = new float[]
	{
		0.4f,
		0.5f,
		0.6f,
		0.6f,
		0.7f
	};

	/// <summary>
	/// Design resolution that GuiTextureSizer measures every size against.
	/// </summary>
	private float buildTexPageWidth = 1280f;

	private float buildTexPageHeight = 800f;

	private void Start()
	{
		this.beach2 = GameObject.Find("beach2").guiTexture;
		// Must run first, because the task text and the help branch below both read CurrentLevel.
		this.AssignCurrentLevel();
		// A stored 0 means no choice has been made yet; turning it into 1 makes the index
		// SelectedCycle − 1 become 0 rather than −1. The material, part and CoolingFactor arrays
		// must each hold at least SelectedCycle entries.
		if (PlayerPrefs.GetInt("SelectedCycle") == 0)
		{
			PlayerPrefs.SetInt("SelectedCycle", 1);
		}
		this.JackDress.material = this.JacKDressMat[PlayerPrefs.GetInt("SelectedCycle") - 1];
		this.JackCap.material = this.JackCapMat[PlayerPrefs.GetInt("SelectedCycle") - 1];
		// All parts are hidden first, so only the chosen cycle's front and body part stay active.
		for (int i = 0; i < this.BodyParts.Length; i++)
		{
			this.BodyParts[i].SetActive(false);
		}
		for (int j = 0; j < this.FrontParts.Length; j++)
		{
			this.FrontParts[j].SetActive(false);
		}
		this.FrontParts[PlayerPrefs.GetInt("SelectedCycle") - 1].SetActive(true);
		this.BodyParts[PlayerPrefs.GetInt("SelectedCycle") - 1].SetActive(true);
		// Money earned in this run starts at 0 and is added to TotalMoney when the level completes
		// or fails.
		PlayerPrefs.SetInt("TodaySale", 0);
		this.BgSource = GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>();
		this.TimerBG = GameObject.Find("TimerBG").guiTexture;
		this.TimerBG.transform.position = new Vector2(0.79f, 0.896f);
		this.DollerBG = GameObject.Find("DollerBG").guiTexture;
		this.DollerBG.transform.position = new Vector2(0.67f, 0.887f);
		// GuiTextureSizer resets the pixelInset origin to 0,0, so placement comes only from the
		// transform positions set beside each call.
		this.GuiTextureSizer(this.TimerBG, 168f, 56f);
		this.GuiTextureSizer(this.DollerBG, 144f, 76f);
		this.GuiTextureSizer(this.beach2, 186f, 80f);
		this.inGameHUD = GameObject.Find("inGame");
		this.FreezNow = GameObject.Find("FreezNow").guiTexture;
		this.CoolingDown = GameObject.Find("CoolingDown").guiTexture;
		this.PParent = GameObject.Find("PParent");
		this.PBG = GameObject.Find("PBG").guiTexture;
		this.PHome = GameObject.Find("PHome").guiTexture;
		// Pause buttons start below the screen at viewport y −0.4 and are tweened in by the pause
		// tap.
		this.PHome.transform.position = new Vector3(0.43f, -0.4f, -205.6f);
		this.PResume = GameObject.Find("PResume").guiTexture;
		this.PResume.transform.position = new Vector3(0.74f, -0.76f, -205.6f);
		this.PSettings = GameObject.Find("PSettings").guiTexture;
		this.PRestart = GameObject.Find("PRestart").guiTexture;
		this.PRestart.transform.position = new Vector3(0.43f, -0.4f, -205.6f);
		this.PMgames = GameObject.Find("PMgames").guiTexture;
		this.PMgames.transform.position = new Vector3(0.43f, -0.4f, -205.6f);
		this.PSound = GameObject.Find("PSound").guiTexture;
		this.PSound.transform.position = new Vector3(0.43f, -0.4f, -205.6f);
		this.GuiTextureSizer(this.PHome, 218f, 84f);
		this.GuiTextureSizer(this.PBG, 694f, 580f);
		this.GuiTextureSizer(this.PResume, 43.2f, 43.2f);
		this.GuiTextureSizer(this.PRestart, 218f, 84f);
		this.GuiTextureSizer(this.PMgames, 218f, 84f);
		this.GuiTextureSizer(this.PSound, 218f, 84f);
		this.LCParent = GameObject.Find("LCParent");
		this.LCNext = GameObject.Find("LCNext").guiTexture;
		// Level-complete buttons start off screen, to the left at x −0.2, to the right at x 1.2,
		// or below, and LevelComplet tweens them in; the background's z of −300.6 keeps it behind
		// the buttons at −205.6.
		this.LCNext.transform.position = new Vector3(0.35f, -0.51f, -202.6f);
		this.LCBG = GameObject.Find("LCBG").guiTexture;
		this.LCBG.transform.position = new Vector3(0f, 0f, -300.6f);
		this.LCHome = GameObject.Find("LCHome").guiTexture;
		this.LCHome.transform.position = new Vector3(-0.2f, 0.2f, -205.6f);
		this.LCStore = GameObject.Find("LCStore").guiTexture;
		this.LCStore.transform.position = new Vector3(-0.2f, 0.07f, -205.6f);
		this.LCmGames = GameObject.Find("LCmGames").guiTexture;
		this.LCmGames.transform.position = new Vector3(1.2f, 0.07f, -205.6f);
		this.LCShare = GameObject.Find("LCShare").guiTexture;
		this.LCShare.transform.position = new Vector3(1.2f, 0.2f, -205.6f);
		this.LCMoney = GameObject.Find("LCMoney").guiText;
		this.LCTotalSales = GameObject.Find("LCTotalSales").guiText;
		this.GuiTextureSizer(this.LCNext, 186f, 80f);
		this.GuiTextureSizer(this.LCBG, 1280f, 800f);
		this.GuiTextureSizer(this.LCHome, 82f, 87f);
		this.GuiTextureSizer(this.LCStore, 82f, 87f);
		this.GuiTextureSizer(this.LCmGames, 82f, 87f);
		this.GuiTextureSizer(this.LCShare, 82f, 87f);
		this.LFParent = GameObject.Find("LFParent");
		this.LFRetry = GameObject.Find("LFRetry").guiTexture;
		// Fail-panel buttons likewise start off screen until LevelFail tweens them in.
		this.LFRetry.transform.position = new Vector3(0.4f, -0.4f, -205.6f);
		this.LFBG = GameObject.Find("LFBG").guiTexture;
		this.LFBG.transform.position = new Vector3(0f, 0f, -203.6f);
		this.LFHome = GameObject.Find("LFHome").guiTexture;
		this.LFHome.transform.position = new Vector3(-0.4f, 0.18f, -205.6f);
		this.LFmGames = GameObject.Find("LFmGames").guiTexture;
		this.LFmGames.transform.position = new Vector3(1.4f, 0.18f, -205.6f);
		this.LFMoney = GameObject.Find("LFMoney").guiText;
		this.LFTotalSales = GameObject.Find("LFTotalSales").guiText;
		this.GuiTextureSizer(this.LFRetry, 252f, 108f);
		this.GuiTextureSizer(this.LFBG, 1280f, 800f);
		this.GuiTextureSizer(this.LFHome, 82f, 87f);
		this.GuiTextureSizer(this.LFmGames, 82f, 87f);
		this.TaskBG = GameObject.Find("TaskBG").guiTexture;
		this.GuiTextureSizer(this.TaskBG, 544f, 72f);
		this.PauseHUD = GameObject.Find("PauseHUD").guiTexture;
		this.GuiTextureSizer(this.PauseHUD, 72f, 76f);
		this.PauseHUD.transform.position = new Vector2(0.93f, 0.87f);
		this.CoolBar = GameObject.Find("CoolBar").guiTexture;
		this.CoolBarFrame = GameObject.Find("CoolBarFrame").guiTexture;
		this.CoolBar.transform.position = new Vector3(0.06f, 0.882f, 1f);
		this.CoolBarFrame.transform.position = new Vector3(0.01f, 0.89f, 2f);
		Time.timeScale = 1f;
		this.LevelCompleted = false;
		this.LevelFailed = false;
		this.ColdLevelText = GameObject.Find("CooldLevel").guiText;
		this.SalesText = GameObject.Find("SalesText").guiText;
		this.TaskText = GameObject.Find("TaskText").guiText;
		this.AlertText = GameObject.Find("AlertText").guiText;
		this.SalesText.transform.position = new Vector3(0.714f, 0.954f, 2f);
		this.ColdLevelText.transform.position = new Vector3(0.02f, 0.88f, 2f);
		this.ColdLevel = 100;
		// The drain rate depends on the chosen cycle; the first tick comes after 1 s.
		base.InvokeRepeating("HeatEffect", 1f, this.CoolingFactor[PlayerPrefs.GetInt("SelectedCycle") - 1]);
		if (this.CurrentLevel == 1)
		{
			this.TaskText.text = "Sell " + this.TargetSale + " Pizza";
		}
		else
		{
			this.TaskText.text = "Sell " + this.TargetSale + " Pizzas";
		}
		// The task banner stays visible for 5 s, after which HideTask hides it.
		base.Invoke("HideTask", 5f);
		this.GuiTextureSizer(this.CoolBar, 360f, 68f);
		// Read back after scaling, so the width is in screen pixels; a 1920-wide screen gives 1920
		// × 360 / 1280 = 540.
		this.ColdBarMaxWidth = this.CoolBar.pixelInset.width;
		this.GuiTextureSizer(this.CoolBarFrame, 416f, 68f);
		this.GuiTextureSizer(this.FreezNow, 568f, 52f);
		this.GuiTextureSizer(this.CoolingDown, 412.8f, 89.6f);
		// This second sizing of LFRetry replaces the 252×108 size set earlier.
		this.GuiTextureSizer(this.LFRetry, 204.8f, 67.2f);
		// The panels are found while they are still active and only then deactivated, because
		// GameObject.Find does not return inactive objects.
		this.PParent.SetActive(false);
		this.LCParent.SetActive(false);
		this.LFParent.SetActive(false);
		// Font sizes follow the screen width; a 1280-wide screen gives 51 for 0.04, 38 for 0.03
		// and 32 for 0.025.
		this.LCMoney.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
		this.LCTotalSales.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
		this.LFMoney.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
		this.LFTotalSales.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
		this.SalesText.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);
		this.ColdLevelText.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);
		this.TaskText.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);
		this.AlertText.fontSize = Mathf.RoundToInt(Screen.width * 0.025f);
		// Only level 1 has the help overlay and start button, so HelpBG is looked up only here.
		// Update hides it on any tap while on level 1. "HelpShowing" stops TimeManager's countdown
		// while the overlay is up, so it is "true" only then.
		PlayerPrefs.SetString("HelpShowing", "false");
		if (this.CurrentLevel == 1)
		{
			PlayerPrefs.SetString("HelpShowing", "true");
			this.HelpBG = GameObject.Find("Help").guiTexture;
			this.StartBtn = GameObject.Find("Start").guiTexture;
			this.GuiTextureSizer(this.HelpBG, 1280f, 800f);
			this.GuiTextureSizer(this.StartBtn, 192f, 80f);
		}
	}

	private void Update()
	{
		Debug.Log(Time.timeScale);
		Rect pixelInset = this.CoolBar.pixelInset;
		// With a maximum width of 540 and a ColdLevel of 37, the bar is 540 × 37 / 100 = 199.8
		// pixels wide.
		pixelInset.width = this.ColdBarMaxWidth * this.ColdLevel / 100f;
		this.CoolBar.pixelInset = pixelInset;
		this.ColdLevelText.text = this.ColdLevel + "%";
		this.SalesText.text = this.SalesFinihed.ToString() + "/" + this.TargetSale.ToString();
		// At exactly 50 neither condition holds, so the warning keeps its previous state; whenever
		// CoolingDown is showing, the warning is hidden.
		if (this.ColdLevel < 50 && !this.CoolingDown.enabled)
		{
			this.FreezNow.enabled = true;
		}
		if (this.ColdLevel > 50 || this.CoolingDown.enabled)
		{
			this.FreezNow.enabled = false;
		}
		// Each tap is tested against every button below in turn rather than in an else-if chain,
		// and most buttons also require their own panel to be active.
		if (Input.GetMouseButtonDown(0))
		{
			// On level 1, any tap dismisses the help overlay, including a tap on the pause button.
			if (this.CurrentLevel == 1)
			{
				this.HelpBG.enabled = false;
				PlayerPrefs.SetString("HelpShowing", "false");
			}
			// Opens the pause panel only while time is running and the level is still in play. The
			// buttons slide in over 0.01 to 0.9 s, and CallThePause freezes time at 0.9 s, once
			// the last tween has ended.
			if (this.PauseHUD.GetScreenRect().Contains(Input.mousePosition) && this.PauseHUD.gameObject.activeInHierarchy && Time.timeScale > 0f && !this.LevelCompleted && !this.LevelFailed)
			{
				this.inGameHUD.SetActive(false);
				this.PParent.SetActive(true);
				iTween.MoveTo(this.PBG.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.22,
					"y",
					0.13,
					"time",
					0.01,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PResume.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.72,
					"y",
					0.63,
					"time",
					0.01,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PHome.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.29,
					"y",
					0.24,
					"time",
					0.3,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PRestart.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.52,
					"y",
					0.45,
					"time",
					0.5,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PSound.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.29,
					"y",
					0.45,
					"time",
					0.7,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PMgames.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.52,
					"y",
					0.24,
					"time",
					0.9,
					"easetype",
					iTween.EaseType.spring
				}));
				base.Invoke("CallThePause", 0.9f);
			}
			// Reloading the current scene restarts the level; timeScale is reset first because it
			// is global and carries across scene loads.
			if (this.PRestart.GetScreenRect().Contains(Input.mousePosition))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevelName);
			}
			if (this.PResume.GetScreenRect().Contains(Input.mousePosition) && this.PParent.activeInHierarchy)
			{
				// Time has to run again before the slide-out tweens are started, or they would not
				// move. A pause still on its way from the slide-in is called off.
				base.CancelInvoke("CallThePause");
				Time.timeScale = 1f;
				this.inGameHUD.SetActive(true);
				iTween.MoveTo(this.PHome.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.43,
					"y",
					-0.4,
					"time",
					0.1,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PRestart.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.43,
					"y",
					-0.4,
					"time",
					0.1,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PSound.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.43,
					"y",
					-0.4,
					"time",
					0.1,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PMgames.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.43,
					"y",
					-0.4,
					"time",
					0.1,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PBG.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.24,
					"y",
					-1.4,
					"time",
					0.01,
					"easetype",
					iTween.EaseType.spring
				}));
				iTween.MoveTo(this.PResume.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.74,
					"y",
					-1.4,
					"time",
					0.01,
					"easetype",
					iTween.EaseType.spring
				}));
			}
			if (this.PHome.GetScreenRect().Contains(Input.mousePosition) && this.PParent.activeInHierarchy)
			{
				Time.timeScale = 1f;
				Application.LoadLevel("Menu");
			}
			if (this.LFHome.GetScreenRect().Contains(Input.mousePosition) && this.LFParent.activeInHierarchy)
			{
				Time.timeScale = 1f;
				Application.LoadLevel("Menu");
			}
			if (this.LCHome.GetScreenRect().Contains(Input.mousePosition) && this.LCParent.activeInHierarchy)
			{
				Time.timeScale = 1f;
				Application.LoadLevel("Menu");
			}
			if (this.PSettings.GetScreenRect().Contains(Input.mousePosition) && this.PParent.activeInHierarchy)
			{
				// Unlike the other scene changes, this one leaves timeScale as it is.
				Application.LoadLevel("Settings");
			}
			if (this.LCStore.GetScreenRect().Contains(Input.mousePosition) && this.LCParent.activeInHierarchy)
			{
				Time.timeScale = 1f;
				Application.LoadLevel("Store");
			}
			// The beach2 texture acts as a button only while the level-complete panel is active,
			// and it opens a store page.
			if (this.beach2.GetScreenRect().Contains(Input.mousePosition) && this.LCParent.activeInHierarchy)
			{
				Application.OpenURL("market://details?id=com.example.sequelgame");
			}
			if (this.PMgames.GetScreenRect().Contains(Input.mousePosition))
			{
				IntegerAdsManager.Instance.ShowMoreGames();
			}
			if (this.LFRetry.GetScreenRect().Contains(Input.mousePosition) && this.LFParent.activeInHierarchy)
			{
				Debug.Log("Retry");
				Application.LoadLevel(Application.loadedLevelName);
			}
			if (this.LCShare.GetScreenRect().Contains(Input.mousePosition) && this.LCParent.activeInHierarchy)
			{
				print("share");
				IntegerAdsManager.Instance.Share();
			}
			if (this.LCNext.GetScreenRect().Contains(Input.mousePosition) && this.LCParent.activeInHierarchy)
			{
				Time.timeScale = 1f;
				Application.LoadLevel("VehicleSel");
			}
			if (this.LCHome.GetScreenRect().Contains(Input.mousePosition) && this.LCParent.activeInHierarchy)
			{
				Time.timeScale = 1f;
				Application.LoadLevel("Menu");
			}
			if (this.LCmGames.GetScreenRect().Contains(Input.mousePosition) && this.LCParent.activeInHierarchy)
			{
				IntegerAdsManager.Instance.ShowMoreGames();
			}
			if (this.LFmGames.GetScreenRect().Contains(Input.mousePosition) && this.LFParent.activeInHierarchy)
			{
				IntegerAdsManager.Instance.ShowMoreGames();
			}
		}
		// Runs once, because LevelCompleted is set inside this block; with a TargetSale of 0 it
		// fires on the first frame.
		if (this.SalesFinihed >= this.TargetSale && !this.LevelCompleted)
		{
			this.LCTotalSales.text = "Total Sale  : " + this.SalesFinihed;
			this.LCMoney.text = "Money Earned  : " + PlayerPrefs.GetInt("TodaySale");
			PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney") + PlayerPrefs.GetInt("TodaySale"));
			this.LevelCompleted = true;
			// HideControlls is sent by name to this GameObject's components; SendMessage with
			// default options logs an error if no component receives it.
			base.gameObject.SendMessage("HideControlls");
			// Stops the body this script sits on, which requires a Rigidbody on this GameObject;
			// the panel appears 2 s later through LevelComplet.
			base.rigidbody.velocity = new Vector3(0f, 0f, 0f);
			base.Invoke("LevelComplet", 2f);
			// A level is unlocked only when the player is replaying the highest unlocked level or
			// a later one, so beating an earlier level does not raise the count again. The count
			// stays within the 15 levels.
			if (this.CurrentLevel >= PlayerPrefs.GetInt("TotalUnlockedlevels") && this.CurrentLevel < 15)
			{
				PlayerPrefs.SetInt("TotalUnlockedlevels", PlayerPrefs.GetInt("TotalUnlockedlevels") + 1);
			}
		}
	}

	private void FixedUpdate()
	{
		// The alert text pulses between about 0.5 and 0.8 alpha at 0.5 per second; the bounds are
		// checked after each step, so alpha can pass them by up to one step.
		if (this.AlertText.enabled)
		{
			Color color = this.AlertText.color;
			color.a = this.alpha;
			this.AlertText.color = color;
			if (!this.increment)
			{
				this.alpha -= 0.5f * Time.deltaTime;
			}
			else
			{
				this.alpha += 0.5f * Time.deltaTime;
			}
			if (this.alpha > 0.8)
			{
				this.increment = false;
			}
			if (this.alpha < 0.5)
			{
				this.increment = true;
			}
		}
		// The warnings pulse between 0.3 and 1.0, and one rise takes 0.7 / 0.5 = 1.4 s. Alpha
		// starts at 0, which is below 0.3, so the first tick switches increment on.
		if (this.FreezNow.enabled)
		{
			Color color = this.FreezNow.color;
			color.a = this.alpha;
			this.FreezNow.color = color;
			if (!this.increment)
			{
				this.alpha -= 0.5f * Time.deltaTime;
			}
			else
			{
				this.alpha += 0.5f * Time.deltaTime;
			}
			if (this.alpha > 1.0)
			{
				this.increment = false;
			}
			if (this.alpha < 0.3)
			{
				this.increment = true;
			}
		}
		if (this.CoolingDown.enabled)
		{
			Color color = this.CoolingDown.color;
			color.a = this.alpha;
			this.CoolingDown.color = color;
			if (!this.increment)
			{
				this.alpha -= 0.5f * Time.deltaTime;
			}
			else
			{
				this.alpha += 0.5f * Time.deltaTime;
			}
			if (this.alpha > 1.0)
			{
				this.increment = false;
			}
			if (this.alpha < 0.3)
			{
				this.increment = true;
			}
		}
	}

	/// <summary>
	/// Sets scaled time to zero for the pause; Resume, Restart and Home set it back to 1.
	/// </summary>
	private void CallThePause()
	{
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Lowers ColdLevel by one per timer tick and stops at 0, so the bar and the percentage never
	/// go negative.
	/// </summary>
	private void HeatEffect()
	{
		if (this.ColdLevel > 0)
		{
			this.ColdLevel--;
		}
	}

	private void HideTask()
	{
		this.TaskText.enabled = false;
		this.TaskBG.enabled = false;
	}

	/// <summary>
	/// Converts a size drawn for the 1280×800 design into screen pixels and puts the inset origin
	/// at 0,0; for example, 360×68 on a 1920×1080 screen becomes 540×91.8.
	/// </summary>
	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / this.buildTexPageWidth), Screen.height * (textureHeight / this.buildTexPageHeight));
	}

	/// <summary>
	/// Shows the level-complete panel. It moves the pause button above the screen to viewport y
	/// 1.22, so it can't be seen or tapped, switches the music to a level-up loop, queues the ad
	/// 0.85 s later and slides the buttons in over 0.8 to 1 s.
	/// </summary>
	private void LevelComplet()
	{
		base.gameObject.SendMessage("HideControlls");
		this.LCParent.SetActive(true);
		this.PauseHUD.transform.position = new Vector2(0.93f, 1.22f);
		AudioSource.PlayClipAtPoint(this.LCAudio, GameObject.FindWithTag("MainCamera").transform.position);
		this.BgSource.clip = (Resources.Load("LEVEL UP1_LOOP") as AudioClip);
		this.BgSource.Play();
		base.Invoke("ShowLCAd", 0.85f);
		iTween.MoveTo(this.LCNext.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.43,
			"y",
			0.25,
			"time",
			0.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LCHome.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.03,
			"y",
			0.84,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LCStore.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.3,
			"y",
			0.09,
			"time",
			0.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LCShare.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.77,
			"y",
			0.57,
			"time",
			0.8,
			"easetype",
			iTween.EaseType.spring
		}));
		iTween.MoveTo(this.LCmGames.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.62,
			"y",
			0.09,
			"time",
			1,
			"easetype",
			iTween.EaseType.spring
		}));
		this.inGameHUD.SetActive(false);
		// Keeps scaled time running, so the tweens and the queued ad call can proceed.
		Time.timeScale = 1f;
	}

	private void ForRatingPopup()
	{
		IntegerAdsManager.Instance.ShowRatePopup();
		print("rate pop up come");
	}

	private void ShowLCAd()
	{
		print("lc add");
		IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
		IntegerAdsManager.Instance.ShowPopupAd(GameState.LEVEL_COMPLETE);
		// The rating popup follows the ad by 0.3 s, and only after levels 2, 4, 6 and 8.
		if (this.CurrentLevel == 2 || this.CurrentLevel == 4 || this.CurrentLevel == 6 || this.CurrentLevel == 8)
		{
			base.Invoke("ForRatingPopup", 0.3f);
		}
	}

	private void ShowLFAd()
	{
		print("lf add");
		IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		IntegerAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
	}

	/// <summary>
	/// Runs at most once and never after a completion, since both flags guard it. Like a
	/// completion, it adds TodaySale to TotalMoney; it then plays the fail music once, shows the
	/// fail panel and slides its three buttons in over 0.8 s.
	/// </summary>
	private void LevelFail()
	{
		if (!this.LevelCompleted && !this.LevelFailed)
		{
			AudioSource.PlayClipAtPoint(this.LCAudio, GameObject.FindWithTag("MainCamera").transform.position);
			base.gameObject.SendMessage("HideControlls");
			this.inGameHUD.SetActive(false);
			this.LFTotalSales.text = "Total Sale  : " + this.SalesFinihed;
			this.LFMoney.text = "Money Earned  : " + PlayerPrefs.GetInt("TodaySale");
			PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney") + PlayerPrefs.GetInt("TodaySale"));
			this.BgSource.clip = (Resources.Load("FAIL _NOLOOP") as AudioClip);
			this.BgSource.Play();
			// Looping is switched off so that the fail clip plays only once.
			this.BgSource.loop = false;
			this.LevelFailed = true;
			this.LFParent.SetActive(true);
			base.Invoke("ShowLFAd", 0f);
			iTween.MoveTo(this.LFRetry.gameObject, iTween.Hash(new object[]
			{
				"x",
				0.42,
				"y",
				0.22,
				"z",
				1,
				"time",
				0.8,
				"easetype",
				iTween.EaseType.spring
			}));
			iTween.MoveTo(this.LFHome.gameObject, iTween.Hash(new object[]
			{
				"x",
				0.28,
				"y",
				0.2,
				"z",
				1,
				"time",
				0.8,
				"easetype",
				iTween.EaseType.spring
			}));
			iTween.MoveTo(this.LFmGames.gameObject, iTween.Hash(new object[]
			{
				"x",
				0.65,
				"y",
				0.2,
				"z",
				1,
				"time",
				0.8,
				"easetype",
				iTween.EaseType.spring
			}));
		}
	}

	/// <summary>
	/// Takes the level number from the scene name after its first five characters, so a scene named
	/// Level12 gives 12, and stores it under Level. A name of five characters or fewer, or a
	/// non-numeric rest, makes Substring or int.Parse throw, and Start then stops.
	/// </summary>
	private void AssignCurrentLevel()
	{
		this.CurrentLevel = int.Parse(Application.loadedLevelName.Substring(5));
		PlayerPrefs.SetInt("Level", this.CurrentLevel);
		Debug.Log("Cur Level Is _" + this.CurrentLevel);
	}
}
