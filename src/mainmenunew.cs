/*
 * Draws the game's main menu with Unity's immediate-mode GUI and switches between three screens:
 * the main buttons, a settings panel and an exit panel. Start loads the button textures from
 * Resources and computes most layout rectangles once. OnGUI then picks SettingGui or showGUI from
 * the Issetting flag on every GUI event, and Update toggles isExit when Escape is pressed. Layout
 * is written against an 800x480 reference canvas and scaled to the real screen by GetWidth and
 * GetHeight. Choices are stored through PlayerPrefs, and each screen activates one of the three
 * gif GameObjects and hides the other two.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuNew : MonoBehaviour
{
	public Texture2D backgroundScreen1;

	public Texture2D backgroundScreen2;

	public Texture2D backgroundScreen3;

	public Texture2D exitbg;

	public Texture2D logo;

	public Texture2D logo1;

	public Texture2D Tick;

	public Texture2D bottomLine;

	public Texture2D Settingbg;

	public Texture2D aboutUs;

	public GUIStyle playStyle;

	public GUIStyle rateStyle;

	public GUIStyle moreStyle;

	public GUIStyle aboutStyle;

	public GUIStyle exitStyle;

	public GUIStyle backStyle;

	public GUIStyle soundon;

	public GUIStyle backButtonStyle;

	public GUIStyle soundoff;

	public GUIStyle TryStyle;

	public GUIStyle CrossStyle;

	public GUIStyle quitStyle;

	public GUIStyle steer;

	public GUIStyle button;

	public GUIStyle titlt;

	public GUIStyle musicon;

	public GUIStyle musicoff;

	public GUIStyle Setting;

	public Rect backgroundScreenPos1;

	public Rect backgroundScreenPos2;

	public Rect backgroundScreenPos3;

	public Rect logoPos;

	public Rect logoPos1;

	public Rect bottomLinePos;

	public Rect menuPos;

	public Rect playPos;

	public Rect ratePos;

	public Rect morePos;

	public Rect aboutCPos;

	public Rect exitPos;

	public Rect aboutPos;

	public Rect backPos;

	public Rect soundpos;

	public Rect Exitbgrect;

	public Rect TrymePos;

	public Rect Crosspos;

	public Rect Quitpos;

	/// <summary>
	/// Selects which screen OnGUI draws. The settings button in showGUI sets it to true, and the
	/// back button in SettingGui sets it to false.
	/// </summary>
	private bool Issetting;

	public bool showAbout;

	/// <summary>
	/// Toggled by Escape in Update. While it is true, showGUI skips the main buttons and draws the
	/// exit panel in their place.
	/// </summary>
	public bool isExit;

	/// <summary>
	/// Starts true in the constructor and is cleared the first time the exit panel is drawn.
	/// </summary>
	private bool existads;

	public GameObject MainMenu_gif;

	public GameObject Setting_gif;

	public GameObject Exit_gif;

	[NonSerialized]
	public static bool IsSound = true;

	[NonSerialized]
	public static bool Ismusic = true;

	public MainMenuNew()
	{
		existads = true;
	}

	public virtual void Start()
	{
		// Clears any global audio pause so that the Play call below can be heard.
		AudioListener.pause = false;
		backgroundScreen1 = (Texture2D)Resources.Load("MainMenu/bg");
		exitbg = (Texture2D)Resources.Load("MainMenu/Exitbg");
		logo = (Texture2D)Resources.Load("MainMenu/Title");
		aboutUs = (Texture2D)Resources.Load("aboutus");
		Settingbg = (Texture2D)Resources.Load("MainMenu/Settings");
		// Each style gets normal, hover and active backgrounds. If an asset path is missing,
		// Resources.Load returns null and that state draws with no background.
		playStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Start-off");
		playStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Start-on");
		playStyle.active.background = (Texture2D)Resources.Load("MainMenu/Start-on");
		rateStyle.normal.background = (Texture2D)Resources.Load("MainMenu/rate-off");
		rateStyle.hover.background = (Texture2D)Resources.Load("MainMenu/rate-on");
		rateStyle.active.background = (Texture2D)Resources.Load("MainMenu/Srate-on");
		moreStyle.normal.background = (Texture2D)Resources.Load("MainMenu/more-games_off");
		moreStyle.hover.background = (Texture2D)Resources.Load("MainMenu/more-games_on");
		moreStyle.active.background = (Texture2D)Resources.Load("MainMenu/more-games_on");
		aboutStyle.normal.background = (Texture2D)Resources.Load("MainMenu/about_off");
		aboutStyle.hover.background = (Texture2D)Resources.Load("MainMenu/about_on");
		aboutStyle.active.background = (Texture2D)Resources.Load("MainMenu/Sabout_on");
		exitStyle.normal.background = (Texture2D)Resources.Load("MainMenu/exit-off");
		exitStyle.hover.background = (Texture2D)Resources.Load("MainMenu/exit-on");
		exitStyle.active.background = (Texture2D)Resources.Load("MainMenu/exit-on");
		backStyle.normal.background = (Texture2D)Resources.Load("back");
		backStyle.hover.background = (Texture2D)Resources.Load("back-on");
		backStyle.active.background = (Texture2D)Resources.Load("back-on");
		quitStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Quit");
		quitStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Quit_h");
		quitStyle.active.background = (Texture2D)Resources.Load("MainMenu/Quit_h");
		CrossStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Cross");
		CrossStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Cross");
		CrossStyle.active.background = (Texture2D)Resources.Load("MainMenu/Cross");
		TryStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Try-Me");
		TryStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Tryme_h");
		TryStyle.active.background = (Texture2D)Resources.Load("MainMenu/Tryme_h");
		soundon.normal.background = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundon.hover.background = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundon.active.background = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundoff.normal.background = (Texture2D)Resources.Load("MainMenu/Sound-off");
		soundoff.hover.background = (Texture2D)Resources.Load("MainMenu/Sound-off");
		soundoff.active.background = (Texture2D)Resources.Load("MainMenu/Sound-off");
		musicon.normal.background = (Texture2D)Resources.Load("MainMenu/music_on");
		musicon.hover.background = (Texture2D)Resources.Load("MainMenu/music_on");
		musicon.active.background = (Texture2D)Resources.Load("MainMenu/music_on");
		musicoff.normal.background = (Texture2D)Resources.Load("MainMenu/music_off");
		musicoff.hover.background = (Texture2D)Resources.Load("MainMenu/music_off");
		musicoff.active.background = (Texture2D)Resources.Load("MainMenu/music_off");
		steer.normal.background = (Texture2D)Resources.Load("MainMenu/Steering");
		steer.hover.background = (Texture2D)Resources.Load("MainMenu/Steering");
		steer.active.background = (Texture2D)Resources.Load("MainMenu/Steering");
		button.normal.background = (Texture2D)Resources.Load("MainMenu/Buttons");
		button.hover.background = (Texture2D)Resources.Load("MainMenu/Buttons");
		button.active.background = (Texture2D)Resources.Load("MainMenu/Buttons");
		titlt.normal.background = (Texture2D)Resources.Load("MainMenu/Tilt");
		titlt.hover.background = (Texture2D)Resources.Load("MainMenu/Tilt");
		titlt.active.background = (Texture2D)Resources.Load("MainMenu/Tilt");
		backButtonStyle.normal.background = (Texture2D)Resources.Load("LevelsMenu/back");
		backButtonStyle.hover.background = (Texture2D)Resources.Load("LevelsMenu/Back_h");
		backButtonStyle.active.background = (Texture2D)Resources.Load("LevelsMenu/Back_h");
		Setting.normal.background = (Texture2D)Resources.Load("MainMenu/setting");
		Setting.hover.background = (Texture2D)Resources.Load("MainMenu/setting_click");
		Setting.active.background = (Texture2D)Resources.Load("MainMenu/setting_click");
		// These rects are computed once from the screen size at Start, so they do not follow later
		// resolution changes. The rects built inline in the GUI methods do follow them. For
		// example, on a 1600x960 screen playPos becomes (320, 640, 320, 160).
		backgroundScreenPos1 = new Rect(0, 0, GetWidth(800), GetHeight(480));
		Exitbgrect = new Rect(0, 0, GetWidth(800), GetHeight(480));
		soundpos = new Rect(GetWidth(175), GetHeight(250), GetWidth(130), GetHeight(60));
		logoPos = new Rect(GetWidth(50), GetHeight(0), GetWidth(250), GetHeight(180));
		playPos = new Rect(GetWidth(160), GetHeight(320), GetWidth(160), GetHeight(80));
		ratePos = new Rect(GetWidth(15), GetHeight(360), GetWidth(130), GetHeight(60));
		morePos = new Rect(GetWidth(15), GetHeight(290), GetWidth(130), GetHeight(60));
		aboutPos = new Rect(GetWidth(112), GetHeight(350), GetWidth(280), GetHeight(59));
		TrymePos = new Rect(GetWidth(335), GetHeight(320), GetWidth(60), GetHeight(50));
		Crosspos = new Rect(GetWidth(700), GetHeight(40), GetWidth(50), GetHeight(50));
		Quitpos = new Rect(GetWidth(335), GetHeight(380), GetWidth(60), GetHeight(50));
		exitPos = new Rect(GetWidth(720), GetHeight(400), GetWidth(72), GetHeight(72));
		backPos = new Rect(GetWidth(10), GetHeight(438), GetWidth(104), GetHeight(40));

		// Requires an AudioSource on this same GameObject. Both this code and the sound toggle in
		// showGUI drive it.
		if (IsSound)
		{
			GetComponent<AudioSource>().Play();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}
		MainMenu_gif.SetActive(true);
		Setting_gif.SetActive(false);
		Exit_gif.SetActive(false);
	}

	public virtual void OnEnable()
	{
	}

	public virtual void Update()
	{
		// The first Escape press opens the exit panel and the second closes it. Opening writes
		// "on" to the "exit" key, and closing writes "off" to the "exit1" key.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isExit = !isExit;
			if (isExit)
			{
				PlayerPrefs.SetString("exit", "on");
				PlayerPrefs.Save();
			}
			else
			{
				PlayerPrefs.SetString("exit1", "off");
				PlayerPrefs.Save();
			}
		}
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, once for each layout and repaint event. The
	/// screen methods therefore reset the gif objects and redraw everything on each call.
	/// </summary>
	public virtual void OnGUI()
	{
		if (Issetting)
		{
			SettingGui();
		}
		else
		{
			showGUI();
		}
	}

	public virtual void SettingGui()
	{
		MainMenu_gif.SetActive(false);
		Setting_gif.SetActive(true);
		Exit_gif.SetActive(false);
		// The settings panel fills the lower-left quarter of the reference canvas: 400x240
		// starting at y 230.
		GUI.DrawTexture(new Rect(0, GetHeight(230), GetWidth(400), GetHeight(240)), Settingbg);
		// Ismusic is tested before each button, so normally only one music button exists. After
		// the on button is clicked, the second test already sees false and also draws the off
		// button in that pass. The click event has already been used by the first button, though,
		// so the value does not toggle back.
		if (Ismusic && GUI.Button(new Rect(GetWidth(200), GetHeight(300), GetWidth(80), GetHeight(40)), string.Empty, musicon))
		{
			Ismusic = false;
			PlayerPrefs.SetString("music", "off");
			PlayerPrefs.Save();
		}
		if (!Ismusic && GUI.Button(new Rect(GetWidth(200), GetHeight(310), GetWidth(80), GetHeight(40)), string.Empty, musicoff))
		{
			Ismusic = true;
			PlayerPrefs.SetString("music", "on");
			PlayerPrefs.Save();
		}
		// The steering choice is saved at once. The tick logic below reads the key back on every
		// pass.
		if (GUI.Button(new Rect(GetWidth(60), GetHeight(390), GetWidth(80), GetHeight(40)), string.Empty, button))
		{
			PlayerPrefs.SetString("Steering", "button");
			PlayerPrefs.Save();
		}
		if (GUI.Button(new Rect(GetWidth(260), GetHeight(390), GetWidth(80), GetHeight(40)), string.Empty, titlt))
		{
			PlayerPrefs.SetString("Steering", "Tilt");
			PlayerPrefs.Save();
		}
		// Back and the tick mark share one if/else chain, so no tick is drawn on the pass where
		// back is clicked. The tick goes over the chosen button, at x 80 for "button" or x 280 for
		// "Tilt". If the key was never set, GetString returns an empty string and no tick appears.
		if (GUI.Button(new Rect(GetWidth(30), GetHeight(240), GetWidth(60), GetHeight(40)), string.Empty, backButtonStyle))
		{
			Issetting = false;
		}
		else if (PlayerPrefs.GetString("Steering") == "button")
		{
			GUI.DrawTexture(new Rect(GetWidth(80), GetHeight(390), GetWidth(40), GetHeight(40)), Tick);
		}
		else if (PlayerPrefs.GetString("Steering") == "Tilt")
		{
			GUI.DrawTexture(new Rect(GetWidth(280), GetHeight(390), GetWidth(40), GetHeight(40)), Tick);
		}
	}

	public virtual void showGUI()
	{
		// The sound toggle is drawn on every pass of this screen, even while the exit panel shows.
		// It has the same on/off ordering as the music buttons in SettingGui.
		if (IsSound && GUI.Button(soundpos, string.Empty, soundon))
		{
			IsSound = false;
			GetComponent<AudioSource>().Stop();
		}
		if (!IsSound && GUI.Button(soundpos, string.Empty, soundoff))
		{
			IsSound = true;
			GetComponent<AudioSource>().Play();
		}
		if (!isExit)
		{
			MainMenu_gif.SetActive(true);
			Setting_gif.SetActive(false);
			Exit_gif.SetActive(false);
			if (GUI.Button(playPos, string.Empty, playStyle))
			{
				// Loads the scene by name, so that scene must be included in the build settings.
				Application.LoadLevel("levelmanue");
			}
			// Built inline on every pass, unlike the rects cached in Start.
			if (GUI.Button(new Rect(GetWidth(15), GetHeight(220), GetWidth(130), GetHeight(60)), string.Empty, Setting))
			{
				Issetting = true;
			}
			if (GUI.Button(ratePos, string.Empty, rateStyle))
			{
				SocialNetworks.ShareURL("Pk Metro Bus", "https://play.google.com/store/apps/details?id=com.example.citybus.simulator");
			}
			if (GUI.Button(morePos, string.Empty, moreStyle))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			}
		}
		if (isExit)
		{
			MainMenu_gif.SetActive(false);
			Setting_gif.SetActive(false);
			Exit_gif.SetActive(true);
			// The exit panel covers the lower-left quarter of the reference canvas: 400x240
			// starting at y 240.
			GUI.DrawTexture(new Rect(0, GetHeight(240), GetWidth(400), GetHeight(240)), exitbg);
			if (GUI.Button(Quitpos, string.Empty, quitStyle))
			{
				// Resets "StartAppID" to 0 and saves before quitting. Application.Quit does
				// nothing in the editor, so the print shows there that the button fired.
				PlayerPrefs.SetInt("StartAppID", 0);
				PlayerPrefs.Save();
				Application.Quit();
				print("quit");
			}
			if (GUI.Button(TrymePos, string.Empty, TryStyle))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotruck");
			}
			if (existads)
			{
				existads = false;
			}
		}
	}

	/// <summary>
	/// Converts a y position or height from the 480-unit reference canvas into pixels by way of a
	/// percentage, truncating toward zero. For example, value 240 gives h = 50, which becomes 540
	/// on a 1080-pixel-tall screen.
	/// </summary>
	public virtual int GetHeight(float value)
	{
		float h = value * 100 / 480f;
		return (int)(Screen.height * h / 100);
	}

	/// <summary>
	/// Does the same for x positions and widths against an 800-unit reference. For example, value
	/// 400 gives 50 percent, which becomes 960 on a 1920-pixel-wide screen.
	/// </summary>
	public virtual int GetWidth(float value)
	{
		float w = value * 100 / 800f;
		return (int)(Screen.width * w / 100);
	}

	/// <summary>
	/// Writes default values for steering ("button"), music ("on"), "exit" ("off") and "exit1" (an
	/// empty string). Any call overwrites whatever the player chose in the settings panel.
	/// </summary>
	public virtual void Main()
	{
		PlayerPrefs.SetString("Steering", "button");
		PlayerPrefs.Save();
		PlayerPrefs.SetString("music", "on");
		PlayerPrefs.Save();
		PlayerPrefs.SetString("exit", "off");
		PlayerPrefs.SetString("exit1", string.Empty);
		PlayerPrefs.Save();
	}
}
