/*
 * Draws a level-select screen with Unity's immediate-mode GUI and starts the chosen level. Start
 * loads the textures and font from Resources, resets a few PlayerPrefs keys and marks level 1
 * unlocked. OnGUI then runs on each GUI event: it draws the background and calls MapMenu, which
 * lays out the tiles for the current Page through createLevelItem. Each tile reads its score and
 * lock flag from PlayerPrefs and shows stars or a lock. A click on an unlocked tile stores the
 * level number under "level" and loads build index 1, with all positions given in an 800 by 480
 * design space that GetWidth and GetHeight scale to the real screen.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelsMenuScript : MonoBehaviour
{
    [SerializeField]
    public GUISkin newSkin;
    [SerializeField]
    public Texture2D MenuBackgroundTexture;
    [SerializeField]
    public Rect levelFramePos;
    [SerializeField]
    public Rect menuPos;
    [SerializeField]
    public Texture2D levelFrame;
    [SerializeField]
    public GUITexture gui_Texture;
    [SerializeField]
    public GUIStyle level1Texture;
    [SerializeField]
    public GUIStyle level2Texture;
    [SerializeField]
    public GUIStyle level3Texture;
    [SerializeField]
    public GUIStyle level4Texture;
    [SerializeField]
    public GUIStyle level5Texture;
    [SerializeField]
    public GUIStyle level6Texture;
    [SerializeField]
    public GUIStyle level7Texture;
    [SerializeField]
    public GUIStyle level8Texture;
    [SerializeField]
    public GUIStyle level9Texture;
    [SerializeField]
    public GUIStyle level10Texture;
    [SerializeField]
    public GUIStyle level11Texture;
    [SerializeField]
    public GUIStyle level12Texture;
    [SerializeField]
    public GUIStyle level13Texture;
    [SerializeField]
    public GUIStyle level14Texture;
    [SerializeField]
    public GUIStyle level15Texture;
    [SerializeField]
    public GUIStyle level16Texture;
    [SerializeField]
    public GUIStyle level17Texture;
    [SerializeField]
    public GUIStyle level18Texture;
    [SerializeField]
    public GUIStyle level19Texture;
    [SerializeField]
    public GUIStyle level20Texture;
    /// <summary>
    /// Screen size is cached in the constructor and read again in Start after the orientation
    /// request; the parameters of createLevelItem with the same names shadow these fields.
    /// </summary>
    private float w;
    private float h;
    [SerializeField]
    public Rect backgroundScreenPos1;
    [SerializeField]
    public GUIStyle buttonStyle;
    [SerializeField]
    public GUIStyle backButtonStyle;
    [SerializeField]
    public GUIStyle backgroundTexture;
    [SerializeField]
    public Texture StarTexture;
    [SerializeField]
    public Texture StarActiveTexture;
    [SerializeField]
    public Texture LevelLockedTexture;
    [SerializeField]
    public Texture LoadingLevelTexture;
    [SerializeField]
    public Texture2D backgroundScreen1;
    [SerializeField]
    public Texture2D BG;
    /// <summary>
    /// Set by startLevel so each pass of its loop can read the load progress.
    /// </summary>
    private AsyncOperation asyncOperation;
    /// <summary>
    /// Set once an unlocked tile is clicked, after which OnGUI draws the loading image; this class
    /// never sets it back to false.
    /// </summary>
    private bool isLoadingLevel;
    /// <summary>
    /// Selects which tiles MapMenu draws: 1 for levels 1 to 6, 2 for levels 7 to 10, and any other
    /// value draws only the back button. The constructor sets it to 1, and a value serialized in
    /// the Inspector replaces that.
    /// </summary>
    [SerializeField]
    public int Page;
    [SerializeField]
    public GUIStyle NextStyle;
    [SerializeField]
    public GUIStyle BackStyle;
    [SerializeField]
    public GUIStyle labels;
    public LevelsMenuScript()
    {
        w = UnityEngine.Screen.width;
        h = UnityEngine.Screen.height;
        Page = 1;
    }
    public virtual void Start()
    {
        // Every asset here is loaded by path and overwrites whatever the Inspector assigned, so an
        // image is changed by replacing the file under Resources at the same path.
        backgroundScreen1 = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/LevelScreen");
        BG = (Texture2D) UnityEngine.Resources.Load("MainMenu/bg");
        NextStyle.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/back arrow");
        NextStyle.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/back arrow");
        NextStyle.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/fback arrow");
        BackStyle.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/forword arrow");
        BackStyle.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/forword arrow");
        BackStyle.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/forword arrow");
        backButtonStyle.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/back");
        backButtonStyle.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/Back_h");
        backButtonStyle.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/Back_h");
        // Levels 1 to 8 switch to an "-ON" image on hover and press, while levels 9 and 10 use the
        // same image in all three states.
        level1Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level1");
        level1Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level1-ON");
        level1Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level1-ON");
        level2Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level2");
        level2Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level2-ON");
        level2Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level2-ON");
        level3Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level3");
        level3Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level3-ON");
        level3Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level3-ON");
        level4Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level4");
        level4Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level4-ON");
        level4Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level4-ON");
        level5Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level5");
        level5Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level5-ON");
        level5Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level5-ON");
        level6Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level6");
        level6Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level6-ON");
        level6Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level6-ON");
        level7Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level7");
        level7Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level7-ON");
        level7Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level7-ON");
        level8Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level8");
        level8Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level8-ON");
        level8Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level8-ON");
        level9Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level9");
        level9Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level9");
        level9Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level9");
        level10Texture.normal.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level10");
        level10Texture.hover.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level10");
        level10Texture.active.background = (Texture2D) UnityEngine.Resources.Load("LevelsMenu/level10");
        LoadingLevelTexture = (Texture) UnityEngine.Resources.Load("loading");
        LevelLockedTexture = (Texture) UnityEngine.Resources.Load("LevelsMenu/locked");
        levelFrame = (Texture2D) UnityEngine.Resources.Load("bg-frame");
        StarTexture = (Texture) UnityEngine.Resources.Load("off-stars");
        StarActiveTexture = (Texture) UnityEngine.Resources.Load("on-stars");
        // The label style is yellow, centered and sized from the shorter screen side: on a 1280 by
        // 720 screen, GetFontSize(15) gives 720 / 15 = 48.
        labels.normal.textColor = UnityEngine.Color.yellow;
        labels.fontSize = this.GetFontSize(15f);
        labels.alignment = TextAnchor.MiddleCenter;
        labels.font = (Font) UnityEngine.Resources.Load("28 Days Later_0");
        // These rects cover the whole screen, because 800 design units scale to all of
        // Screen.width and GetHeight(480) gives 480*100/480 = 100 percent of Screen.height.
        menuPos = new Rect(0f, 0f, this.GetWidth(800f), this.GetHeight(480));
        levelFramePos = new Rect(0f, 0f, this.GetWidth(800f), this.GetHeight(480));
        backgroundScreenPos1 = new Rect(0f, 0f, this.GetWidth(800f), this.GetHeight(480));
        UnityEngine.Screen.orientation = ScreenOrientation.LandscapeLeft;
        w = UnityEngine.Screen.width;
        h = UnityEngine.Screen.height;
        // Per-run counters are cleared each time this menu starts and are saved before the level 1
        // unlock is written.
        UnityEngine.PlayerPrefs.SetInt("RespawnCounter", 0);
        UnityEngine.PlayerPrefs.SetString("TriggerCounter", string.Empty);
        UnityEngine.PlayerPrefs.SetString("RewardedVideo", "false");
        UnityEngine.PlayerPrefs.Save();
        // Keeps level 1 playable. createLevelItem treats a LockedLevel value of 0, which GetInt
        // returns for a missing key, as locked.
        UnityEngine.PlayerPrefs.SetInt("LockedLevel1", 1);
        UnityEngine.PlayerPrefs.Save();
        // The AudioSource must be on the same GameObject, otherwise GetComponent finds nothing and
        // either call fails.
        if(MainMenuNew.IsSound)
        {
            this.GetComponent<AudioSource>().Play();
        }
        else
        {
            this.GetComponent<AudioSource>().Stop();
        }
    }
    public virtual void Update()
    {
        // Escape, which is also the Android back key, loads the scene named "main manu", the same
        // target as the on-screen back button.
        if(UnityEngine.Input.GetKeyDown(KeyCode.Escape))
        {
            UnityEngine.Application.LoadLevel("main manu");
        }
    }
    public virtual void MapMenu()
    {
        // Six small tiles are laid out in two rows of three, at x 40, 170 and 280 and y 260 and
        // 345 design units. On a 720-pixel-high screen, GetHeight(260) is 260*100/480 = 54
        // percent, and 720*54/100 gives 388.
        if(Page == 1)
        {
            this.createLevelItem(1, this.GetWidth(40f), this.GetHeight(260), this.GetWidth(70f), this.GetHeight(78), this.level1Texture);
            this.createLevelItem(2, this.GetWidth(170f), this.GetHeight(260), this.GetWidth(70f), this.GetHeight(78), this.level2Texture);
            this.createLevelItem(3, this.GetWidth(280f), this.GetHeight(260), this.GetWidth(70f), this.GetHeight(78), this.level3Texture);
            this.createLevelItem(4, this.GetWidth(40f), this.GetHeight(345), this.GetWidth(70f), this.GetHeight(78), this.level4Texture);
            this.createLevelItem(5, this.GetWidth(170f), this.GetHeight(345), this.GetWidth(70f), this.GetHeight(78), this.level5Texture);
            this.createLevelItem(6, this.GetWidth(280f), this.GetHeight(345), this.GetWidth(70f), this.GetHeight(78), this.level6Texture);
        }
        if(Page == 2)
        {
            // Four larger tiles, each 220 by 120, are laid out in a two-by-two grid.
            this.createLevelItem(7, this.GetWidth(130f), this.GetHeight(130), this.GetWidth(220f), this.GetHeight(120), this.level7Texture);
            this.createLevelItem(8, this.GetWidth(430f), this.GetHeight(130), this.GetWidth(220f), this.GetHeight(120), this.level8Texture);
            this.createLevelItem(9, this.GetWidth(130f), this.GetHeight(300), this.GetWidth(220f), this.GetHeight(120), this.level9Texture);
            this.createLevelItem(10, this.GetWidth(430f), this.GetHeight(300), this.GetWidth(220f), this.GetHeight(120), this.level10Texture);
        }
        // The back button is drawn whatever the Page and loads the main menu scene directly.
        if(GUI.Button(new Rect(this.GetWidth(10f), this.GetHeight(225), this.GetWidth(60f), this.GetHeight(40)), string.Empty, backButtonStyle))
        {
            UnityEngine.Application.LoadLevel("main manu");
        }
    }
    public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle levelStyle)
    {
        // Score and lock state are read from PlayerPrefs on every GUI event, so saved changes show
        // up without reloading this scene. Any nonzero "LockedLevel"+n value unlocks the tile.
        var score = UnityEngine.PlayerPrefs.GetInt("level" + level);
        bool is_locked;
        if(UnityEngine.PlayerPrefs.GetInt("LockedLevel" + level) == 0)
        {
            is_locked = true;
        }
        else
        {
            is_locked = false;
        }
        Rect pos = new Rect(x, y, w, h);
        // GUI.Button is evaluated before the lock test, so a locked tile still renders and reacts
        // to the mouse, but its click is ignored.
        if(GUI.Button(pos, string.Empty, levelStyle) && !is_locked)
        {
            // StartCoroutine runs Load up to its first yield before returning, so the activity
            // indicator starts before the blocking LoadLevel call below. Every level loads the
            // same scene, build index 1, and only the saved "level" value differs.
            this.StartCoroutine(this.Load());
            isLoadingLevel = true;
            UnityEngine.PlayerPrefs.SetInt("level", level);
            UnityEngine.PlayerPrefs.Save();
            UnityEngine.Application.LoadLevel(1);
        }
        if(!is_locked)
        {
            // Stars follow the score: 50 or more lights all three, 30 to 49 two, 10 to 29 one, and
            // below 10 none, so a score of 35 draws lit, lit, unlit. The four ranges don't
            // overlap, so exactly one set of three is drawn.
            if(score >= 50)
            {
                // The stars are placed 50 design units below the top of the button, with 30-unit
                // spacing across, so they sit on the button's lower part and clear the row below.
                GUI.DrawTexture(new Rect(x + this.GetWidth(3f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarActiveTexture);
                GUI.DrawTexture(new Rect(x + this.GetWidth(33f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarActiveTexture);
                GUI.DrawTexture(new Rect(x + this.GetWidth(63f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarActiveTexture);
            }
            if(score >= 30 && score < 50)
            {
                GUI.DrawTexture(new Rect(x + this.GetWidth(3f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarActiveTexture);
                GUI.DrawTexture(new Rect(x + this.GetWidth(33f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarActiveTexture);
                GUI.DrawTexture(new Rect(x + this.GetWidth(63f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarTexture);
            }
            if(score >= 10 && score < 30)
            {
                GUI.DrawTexture(new Rect(x + this.GetWidth(3f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarActiveTexture);
                GUI.DrawTexture(new Rect(x + this.GetWidth(33f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarTexture);
                GUI.DrawTexture(new Rect(x + this.GetWidth(63f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarTexture);
            }
            if(score < 10)
            {
                GUI.DrawTexture(new Rect(x + this.GetWidth(3f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarTexture);
                GUI.DrawTexture(new Rect(x + this.GetWidth(33f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarTexture);
                GUI.DrawTexture(new Rect(x + this.GetWidth(63f), y + this.GetHeight(50), this.GetWidth(30f), this.GetHeight(30)), this.StarTexture);
            }
        }
        if(is_locked)
        {
            // buttonStyle is shared, so its normal background is set to the lock image before each
            // draw. The lock sits 50 units right of and 60 down from the tile's corner, and
            // clicking it does nothing.
            buttonStyle.normal.background = (Texture2D) LevelLockedTexture;
            if(GUI.Button(new Rect(x + this.GetWidth(50f), y + this.GetHeight(60), this.GetWidth(25f), this.GetHeight(30)), string.Empty, buttonStyle))
            {
            }
        }
    }
    public virtual IEnumerator startLevel(int level)
    {
        // Loads by build index without blocking. Because the yield comes first in the loop, the
        // first progress update happens one frame after the load starts.
        asyncOperation = UnityEngine.Application.LoadLevelAsync(level);
        while(!asyncOperation.isDone)
        {
            yield return null;
            // A GameObject named "ProgressBar" with a Renderer must exist on every frame of the
            // load, or this lookup fails. Its material's "_Progress" float receives
            // AsyncOperation.progress, which runs from 0 to 1, and Find searches the scene again
            // on each pass.
            GameObject progressBar = GameObject.Find("ProgressBar");
            Renderer renderer = progressBar.GetComponent<Renderer>();
            renderer.material.SetFloat("_Progress", asyncOperation.progress);
        }
    }
    public virtual void OnGUI()
    {
        // Items are drawn in order on each GUI event, so later ones paint over earlier ones: first
        // the full-screen frame, then backgroundScreen1 in the lower-left area from x 0 to 400 and
        // y 220 to 440.
        GUI.DrawTexture(levelFramePos, levelFrame);
        GUI.DrawTexture(new Rect(0f, this.GetHeight(220), this.GetWidth(400f), this.GetHeight(220)), backgroundScreen1);
        // The skin is assigned before MapMenu runs, so the controls drawn after this point in the
        // pass use it.
        GUI.skin = newSkin;
        if(isLoadingLevel)
        {
            // The loading image sits in the lower right and appears once a tile has been clicked.
            GUI.DrawTexture(new Rect(this.GetWidth(600f), this.GetHeight(410), this.GetWidth(150f), this.GetHeight(33)), LoadingLevelTexture);
        }
        this.MapMenu();
    }
    public virtual int GetFontSize(float Ratio)
    {
        // Divides the shorter screen side by Ratio and truncates the result, so a larger Ratio
        // gives a smaller font.
        return (int) (Mathf.Min(UnityEngine.Screen.width, UnityEngine.Screen.height) / Ratio);
    }
    public virtual int GetHeight(int value)
    {
        // Integer math truncates the share to a whole percent before scaling. For 345 on a
        // 720-pixel screen, 34500/480 = 71 and 720*71/100 = 511, where exact scaling would give
        // 517, so positions can be off by up to about one percent of the height.
        var res = value * 100 / 480;
        return UnityEngine.Screen.height * res / 100;
    }
    public virtual int GetWidth(float value)
    {
        // Float math keeps the fraction and truncates only the final result: 170 on a 1280-pixel
        // screen is 21.25 percent, and 1280*21.25/100 gives 272.
        var res = value * 100 / 800f;
        return (int) (UnityEngine.Screen.width * res / 100);
    }
    public virtual IEnumerator Load()
    {
        // Shows the large Android-style activity indicator through Handheld. The zero-second wait
        // only gives the coroutine one yield, after which it finishes.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }
    public virtual void Main()
    {
    }
}
