/*
 * Draws the game's whole immediate-mode interface: the in-play HUD and every menu screen, chosen
 * by the Menu value held in currMenu. OnGUI builds styles and screen-relative layout once through
 * Init, draws the HUD while a game is played or the instructions demo runs, and hands menus to
 * RenderMenu, which calls one Render method per screen. Buttons are textures under shadowed
 * labels, and clicks are tested with ButtonPushed against the raw mouse position. Handlers switch
 * screens by writing currMenu, and Update carries out the work the instructions screen asks for
 * through the release and doHide flags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using util;

/// <summary>
/// Every screen HUDManager can show; None means no menu is drawn, and RenderMenu returns at once.
/// </summary>
public enum Menu
{
    /// <summary>
    /// None is explicitly 0, so it is also the default value of any Menu field that is never
    /// assigned.
    /// </summary>
    None=0,
    Instructions1,
    Instructions2,
    Instructions3,
    /// <summary>
    /// The Ingame pages are the same three instruction pages opened from the pause menu; Update
    /// sends them back to Pause instead of SplashScreen when they end.
    /// </summary>
    InstructionsIngame1,
    InstructionsIngame2,
    InstructionsIngame3,
	Pause,
	Settings,
    Shields,
    /// <summary>
    /// Preview and Upgrade get only a header strip and side wings of overlay, so the 3D preview
    /// camera stays visible in the middle.
    /// </summary>
    Preview,
    Upgrade,
    Weapons1,
    Weapons2,
    /// <summary>
    /// The two UpgradeBcz values share one screen and differ only in the message text picked in
    /// RenderUpgradeBczMenu.
    /// </summary>
    UpgradeBczPrimary,
    UpgradeBczSecondary,
    ThanksForBuying,
    /// <summary>
    /// While this is the current menu, SetMenu refuses every change; only code inside the class
    /// that writes currMenu directly can leave it.
    /// </summary>
    InitLangSelect,
    SplashScreen,
    /// <summary>
    /// Same settings screen as Settings, but drawn over the splash background, and its BACK returns
    /// to SplashScreen instead of Pause.
    /// </summary>
    SettingsFromSplashScreen,
    CreditsMainMenu,
    /// <summary>
    /// The two ConfirmQuit values share RenderConfirmQuit; the Splash variant adds the splash
    /// background and its NO returns to SplashScreen instead of Pause.
    /// </summary>
    ConfirmQuitPause,
    ConfirmQuitSplash,
    /// <summary>
    /// Shows the upgrade screen centred on the screen, without the preview camera; BACK returns to
    /// SplashScreen.
    /// </summary>
    UpgradeFromMainMenu
}

/// <summary>
/// A single scene object that owns all HUD and menu drawing; it publishes itself through the static
/// Current and the static Paused flag so other scripts can read them.
/// </summary>
public class HUDManager : MonoBehaviour {

    
    /// <summary>
    /// The screen RenderMenu draws. Start overwrites the Pause initialiser with None, and menu
    /// handlers write this field directly rather than going through SetMenu.
    /// </summary>
    protected Menu currMenu = Menu.Pause;
    /// <summary>
    /// Cached SpaceShipControl.Current taken in Start; only the upgrade-plug counts in OnGUI read
    /// through it, while other code asks SpaceShipControl.Current each time.
    /// </summary>
    protected SpaceShipControl rotor = null;
    /// <summary>
    /// True from Pause() until the fade-out in OnGUI completes; static, so other scripts can check
    /// it without a reference to this object.
    /// </summary>
    public static bool Paused = false;
    /// <summary>
    /// Set by Init so styles and layout are built on the first OnGUI pass only; nothing here clears
    /// it, so the layout keeps the screen size seen on that first pass.
    /// </summary>
    protected bool init = false;

    public GUIStyle floatLabelStyleBig = null;
    public GUIStyle floatLabelStyleMedium = null;
    public GUIStyle floatLabelStyleSmall = null;

    public Texture2D rightCornerBackground = null;
    public Texture2D progressBg = null;
    public Texture2D progressBall = null;

    public Texture2D shieldBar = null;
    public Texture2D hullBar = null;
    public Texture2D upgradesWire = null;
    public Texture2D mainUpgradePlug = null;
    public Texture2D secoUpgradePlug = null;
    public Texture2D lifePlugAlive = null;
    public Texture2D lifePlugDead = null;
    public Texture2D secoWeaponRechargeBall = null;

    public Texture2D pauseButton = null;
    public Texture2D pauseMenuOpaq = null;
    public Texture2D pauseMenuBg = null;
    public Texture2D pauseMenuButtonBg = null;
    public Texture2D pauseMenuHalfHeightBg = null;

    public Texture2D rotorWeaponActive = null;
    public Texture2D rotorWeaponInActive = null;
    public Texture2D rotorWeaponNotReached = null;
    public Texture2D rotorWeaponActivating = null;
    public Texture2D rotorWeaponAvailable = null;

    public Texture2D rotorSecoWeaponProgressBackground;
    public Texture2D rotorSecoWeaponProgress;

    /// <summary>
    /// Indexed by currMainWeaponLevel - 1 in OnGUI; levels beyond the array length are clamped to
    /// the last texture.
    /// </summary>
    public Texture2D[] mainWeaponLevels;
    /// <summary>
    /// Indexed by GetWeaponInUse() - 1 and clamped to the last entry in the same way as
    /// mainWeaponLevels.
    /// </summary>
    public Texture2D[] secondWeaponLevels;

    public Texture2D[] rotorShieldImages;

    public bool showFps = false;

    /// <summary>
    /// Found by the name "PreviewCamera" in Start; StartPreview and EndPreview switch its camera on
    /// and off against GameController.Camera.
    /// </summary>
    protected PreviewController previewCamera = null;
    /// <summary>
    /// The weapon last handed to StartPreview; RenderPreviewMenu picks its text, status and BACK
    /// target from it.
    /// </summary>
    protected PreviewObject currPreviewWeapon = PreviewObject.None;

    /// <summary>
    /// All HUD rectangles below are fractions of Screen.width or Screen.height filled in by Init;
    /// they stay 0 until the first OnGUI pass.
    /// </summary>
    protected float rightCornerBackgroundWidth = 0f;
    protected float rightCornerBackgroundHeight = 0f;

    protected float rightCornerBackgroundY = 0f;
    protected float rightCornerBackgroundX = 0f;

    protected float shieldBarWidth = 0f;
    protected float baseShieldHeight = 0f;
    protected float shieldBarY = 0f;
    protected float shieldBarX = 0f;

    protected float hullBarWidth = 0f;
    protected float baseHullHeight = 0f;
    protected float hullBarY = 0f;
    protected float hullBarX = 0f;

    protected float upgradesWireWidth = 0f;
    protected float upgradesWireHeight = 0f;
    protected float upgradesWireY = 0f;
    protected float upgradesWireX = 0f;

    protected float lifePlugsX = 0f;
    protected float lifePlugsY = 0f;
    protected float lifePlugsWidth = 0f;
    protected float lifePlugsHeight = 0f;

    protected float mainUpgradePlugWidth = 0f;
    protected float mainUpgradePlugHeight = 0f;
    protected float mainUpgradePlugY = 0f;
    protected float mainUpgradePlugX = 0f;

    protected float secoUpgradePlugWidth = 0f;
    protected float secoUpgradePlugHeight = 0f;
    protected float secoUpgradePlugY = 0f;
    protected float secoUpgradePlugX = 0f;
    /// <summary>
    /// Horizontal step between secondary upgrade plugs, smaller than their width, so consecutive
    /// plugs overlap.
    /// </summary>
    protected float secoUpgradePlugReduceBy = 0f;

    protected float progressBarWidth = 0f;
    protected float progressBarHeight = 0f;
    protected float progressBarY = 0f;
    protected float progressBarX = 0f;

    protected float progressBgWidth = 0f;
    protected float progressBgHeight = 0f;
    protected float progressBgY = 0f;
    protected float progressBgX = 0f;

    protected float progressBallWidthHeight = 0f;
    protected float progressBallY = 0f;
    protected float progressBallX = 0f;

    protected float primaryWeaponX = 0f;
    protected float primaryWeaponY = 0f;
    protected float primaryWeaponWidth = 0f;
    protected float primaryWeaponHeight = 0f;

    protected float secondaryWeaponX = 0f;
    protected float secondaryWeaponY = 0f;
    protected float secondaryWeaponWidth = 0f;
    protected float secondaryWeaponHeight = 0f;

    /// <summary>
    /// The recharge ball slides between these two x positions; XMax already subtracts the ball size
    /// so the ball ends inside the track.
    /// </summary>
    protected float secoWeaponRechargeXMin = 0f;
    protected float secoWeaponRechargeXMax = 0f;
    protected float secoWeaponRechargeY = 0f;
    protected float secoWeaponBallWidthHeight = 0f;

    protected float pauseButtonWidth = 0f;
    protected float pauseButtonHeight = 0f;

    protected float pauseButtonY = 0f;
    protected float pauseButtonX = 0f;

    /// <summary>
    /// Seconds elapsed in the current pause fade; OnGUI adds Time.deltaTime each pass and compares
    /// it with pauseFadeInOut.
    /// </summary>
    private float currPauseFadeInOut = 0f;
    /// <summary>
    /// Length of both the fade-in and the fade-out of the pause menu, in seconds.
    /// </summary>
    private float pauseFadeInOut = 0.5f;
    /// <summary>
    /// When true, OnGUI fades the menu out and, once the fade completes, unpauses and sets currMenu
    /// to None.
    /// </summary>
    private bool fadeOutPauseMenu = false;

    /// <summary>
    /// The text styles come in pairs: a coloured label style and a matching shadow style drawn
    /// first, offset by a pixel, under the same text.
    /// </summary>
    private GUIStyle textFontBigCentered;
    private GUIStyle textFontBigCenteredShadow;
    private GUIStyle textFontBigLeft;
    private GUIStyle textFontBigLeftShadow;
    private GUIStyle textFontExtraBigLeft;
    private GUIStyle textFontExtraBigLeftShadow;
    private GUIStyle textFontNormalCenteredWrapped;
    private GUIStyle textFontNormalCenteredShadowWrapped;
    private GUIStyle textFontNormalCentered;
    private GUIStyle textFontNormalCenteredShadow;
    private GUIStyle textFontNormalLeft;
    private GUIStyle textFontNormalLeftShadow;

    /// <summary>
    /// Mirrors the PlayerPrefs keys "musicMute" and "fxMute"; loaded in Start and flipped in
    /// RenderSettingsMenu.
    /// </summary>
    private bool musicMute = false;
    private bool fxMute = false;

    /// <summary>
    /// Height of every menu button, fixed in Start; several layouts derive padding from it.
    /// </summary>
    protected float standardButtonHeight = 0f;

    /// <summary>
    /// Current top of the scrolling credits in GUI coordinates; -1 is the "not started" marker
    /// replaced with Screen.height on first draw.
    /// </summary>
    private float creditsY = -1f;
    /// <summary>
    /// Credits lines split from the CREDITS_CONTENT text and cached; set back to null when the
    /// language changes so they are rebuilt.
    /// </summary>
    private List<string> creditsEntries = null;


    public Texture2D fingerInstructions1;
    public Texture2D fingerInstructions2;
    /// <summary>
    /// Numbered badges drawn on the instruction pages; indexes 0 to 9 are used, so the array needs
    /// at least ten textures.
    /// </summary>
    public Texture2D[] instructionNumbers;
    /// <summary>
    /// Prefab spawned at the ship during step 3 of the instruction animation; it must carry a
    /// WeaponShatterBall component.
    /// </summary>
    public GameObject demoWeapon;

    /// <summary>
    /// The spawned demo weapon between step 3 and step 4, set back to null once Shatter() has been
    /// called.
    /// </summary>
    private WeaponShatterBall demoWeaponInst;

    /// <summary>
    /// True while the instruction pages run as a live demo; OnGUI then draws the HUD with fixed
    /// values and RenderMenu on top, with no pause handling.
    /// </summary>
    private bool demoMode = false;

    /// <summary>
    /// Time spent in the current hand-animation step; reset to 0 on every step change.
    /// </summary>
    private float currHandTime = 0f;
    /// <summary>
    /// Seconds per hand swing in steps 1, 2 and 5; steps 3 and 4 use their own fixed waits of 2 and
    /// 4 seconds.
    /// </summary>
    private float handTime = 3f;
    /// <summary>
    /// Swing direction during step 1: true moves the hand from the right point to the left one,
    /// false back again.
    /// </summary>
    private bool goingUp = true;
    /// <summary>
    /// Current phase 1 to 5 of the instruction hand animation; step 5 loops back to 1, and nothing
    /// here resets it when the demo ends.
    /// </summary>
    private int step = 1;
    /// <summary>
    /// Completed swings in step 1; four swings move the animation on to step 2.
    /// </summary>
    private int swingCnt = 0;
    /// <summary>
    /// Counts instruction OnGUI passes up to 11; a click only ends a page once it exceeds 10, and
    /// it is reset only when the demo ends, so only the first page waits.
    /// </summary>
    private int tickCnt = 0;
    /// <summary>
    /// Set by RenderInstructions on a click and consumed by Update, which moves to the next page or
    /// ends the demo.
    /// </summary>
    private bool release = false;
    /// <summary>
    /// Set on the first instruction pass; Update then moves enemies and pickups out of view once
    /// and clears it.
    /// </summary>
    private bool doHide = false;
    /// <summary>
    /// Ship position saved when the demo starts; an x of -999 marks "nothing saved yet", which
    /// RenderInstructions tests.
    /// </summary>
    private Vector3 playerOrgPos = new Vector3(-999f, -999f, -999f);
    /// <summary>
    /// Original positions of the hidden enemies, keyed by transform, written back when the demo
    /// ends.
    /// </summary>
    private Dictionary<Transform, Vector3> orgPosses = new Dictionary<Transform, Vector3>();

    /// <summary>
    /// When true, RenderPreviewMenu shows only the no-internet message and its OK button.
    /// </summary>
    private bool showNoInternetWarning = false;

    /// <summary>
    /// Medium-size style for the no-internet message, created on first use.
    /// </summary>
    private GUIStyle msgStyle = null;

    public Texture2D splashBg = null;
    public Texture2D black = null;
    public Texture2D mainMenuBullet = null;

    /// <summary>
    /// Set in Start to the newest HUDManager; other scripts reach the HUD through it.
    /// </summary>
    public static HUDManager Current = null;

    /// <summary>
    /// Valid after Start; before that it returns 0.
    /// </summary>
    public float StandardButtonHeight
    {
        get
        {
            return standardButtonHeight;
        }
    }

    /// <summary>
    /// Read-only view of currMenu for other scripts.
    /// </summary>
    public Menu CurrMenu
    {
        get
        {
            return currMenu;
        }
    }

    /// <summary>
    /// Loads purchase state, starts with no menu, publishes this instance and applies the saved
    /// mute settings.
    /// </summary>
    void Start()
    {
        // Paired with AndroidBuying.StopInAppBilling() in OnDestroy.
        AndroidBuying.Load();

        // Overrides the Pause initialiser, so the HUD starts without a menu until one is set.
        currMenu = Menu.None;
        // At least 25 pixels, else 5% of screen height: a 480-pixel screen gives 24, raised to 25;
        // a 1080-pixel screen gives 54.
        standardButtonHeight = Mathf.Max(25f, Screen.height * 0.05f);

        // Set before any other object can ask for Current through SetMenu or Pause.
        Current = this;
        rotor = SpaceShipControl.Current;
        // Find returns null when no object has this name, and GetComponent would then throw, so
        // the scene must contain "PreviewCamera".
        previewCamera = GameObject.Find("PreviewCamera").GetComponent<PreviewController>();

        // Writes a default 0 on first run so the key exists; a stored 1 means muted and is applied
        // at once through GameController.
        if (!PlayerPrefs.HasKey("musicMute"))
        {
            PlayerPrefs.SetInt("musicMute", 0);
        }
        musicMute = PlayerPrefs.GetInt("musicMute", 0) == 1;
        if (musicMute)
        {
            GameController.Current.MuteMusic(true);
        }

        // Same first-run default and restore as the music setting, for sound effects.
        if (!PlayerPrefs.HasKey("fxMute"))
        {
            PlayerPrefs.SetInt("fxMute", 0);
        }
        fxMute = PlayerPrefs.GetInt("fxMute", 0) == 1;
        if (fxMute)
        {
            GameController.Current.MuteEffects(true);
        }
    }

    /// <summary>
    /// Public entry for other scripts to change the screen; it keeps the language picker up until
    /// the player has chosen.
    /// </summary>
    public void SetMenu(Menu menu)
    {
        // Once InitLangSelect is showing, outside calls are ignored; RenderInitLangSelectMenu
        // leaves it by writing currMenu itself.
        if (currMenu == Menu.InitLangSelect)
        {
            return;
        }
        currMenu = menu;
    }

    /// <summary>
    /// Shuts down billing that Start began with AndroidBuying.Load().
    /// </summary>
    void OnDestroy()
    {
        AndroidBuying.StopInAppBilling();
    }

    /// <summary>
    /// Builds the text styles and computes every HUD rectangle from the current screen size; OnGUI
    /// calls it once, on its first pass.
    /// </summary>
    private void Init()
    {
        // Set first so a second OnGUI pass cannot run Init again.
        init = true;

        // Each style variable gets its own GetCorrectFont call before its alignment, colour and
        // wrapping are set.
        textFontBigCentered = GameController.Current.GetCorrectFont(FontSize.Big);
        textFontBigCentered.alignment = TextAnchor.MiddleCenter;
        textFontBigCenteredShadow = GameController.Current.GetCorrectFont(FontSize.Big);
        textFontBigCenteredShadow.alignment = TextAnchor.MiddleCenter;
        textFontBigCenteredShadow.normal.textColor = new Color(0f, 0f, 0f);

        textFontBigLeft = GameController.Current.GetCorrectFont(FontSize.Big);
        textFontBigLeft.alignment = TextAnchor.MiddleLeft;
        textFontBigLeftShadow = GameController.Current.GetCorrectFont(FontSize.Big);
        textFontBigLeftShadow.alignment = TextAnchor.MiddleLeft;
        // The two left-aligned big styles get a coloured shadow instead of black; they are used
        // for the splash-screen menu entries.
        textFontBigLeftShadow.normal.textColor = new Color(1f, 1f/255f, 0.52734375f);

        textFontExtraBigLeft = GameController.Current.GetCorrectFont(FontSize.ExtraBig);
        textFontExtraBigLeft.alignment = TextAnchor.MiddleLeft;
        textFontExtraBigLeftShadow = GameController.Current.GetCorrectFont(FontSize.ExtraBig);
        textFontExtraBigLeftShadow.alignment = TextAnchor.MiddleLeft;
        textFontExtraBigLeftShadow.normal.textColor = new Color(1f, 1f / 255f, 0.52734375f);

        // Bottom-aligned and wrapped, so instruction text sits at the bottom of its rectangle;
        // RenderInstructions measures it with CalcHeight.
        textFontNormalCenteredWrapped = GameController.Current.GetCorrectFont(FontSize.Small);
        textFontNormalCenteredWrapped.alignment = TextAnchor.LowerCenter;
        textFontNormalCenteredWrapped.wordWrap = true;
        textFontNormalCenteredShadowWrapped = GameController.Current.GetCorrectFont(FontSize.Small);
        textFontNormalCenteredShadowWrapped.alignment = TextAnchor.LowerCenter;
        textFontNormalCenteredShadowWrapped.normal.textColor = new Color(0f, 0f, 0f);
        textFontNormalCenteredShadowWrapped.wordWrap = true;

        textFontNormalCentered = GameController.Current.GetCorrectFont(FontSize.Small);
        textFontNormalCentered.alignment = TextAnchor.MiddleCenter;
        textFontNormalCenteredShadow = GameController.Current.GetCorrectFont(FontSize.Small);
        textFontNormalCenteredShadow.alignment = TextAnchor.MiddleCenter;
        textFontNormalCenteredShadow.normal.textColor = new Color(0f, 0f, 0f);

        textFontNormalLeft = GameController.Current.GetCorrectFont(FontSize.Small);
        textFontNormalLeft.wordWrap = true;
        textFontNormalLeftShadow = GameController.Current.GetCorrectFont(FontSize.Small);
        textFontNormalLeftShadow.wordWrap = true;
        textFontNormalLeftShadow.normal.textColor = new Color(0f, 0f, 0f);

        // The background panel for the shield and hull bars hugs the right edge: its x is the
        // screen width minus its own width.
        rightCornerBackgroundWidth = Screen.width * 0.15f;
        rightCornerBackgroundHeight = Screen.height * 0.37945205f;
        rightCornerBackgroundY = 0f;
        rightCornerBackgroundX = Screen.width - rightCornerBackgroundWidth;

        // Weapon icons are twice as wide as tall; the primary sits top left and the secondary near
        // the right edge at the same height.
        primaryWeaponY = Screen.height * 0.0064102565f;
        primaryWeaponX = Screen.width * 0.0061601643f;
        primaryWeaponWidth = Screen.width * 0.078028746f;
        primaryWeaponHeight = primaryWeaponWidth * 0.5f;

        secondaryWeaponY = Screen.height * 0.0064102565f;
        secondaryWeaponX = Screen.width * 0.9137577f;
        secondaryWeaponWidth = Screen.width * 0.078028746f;
        secondaryWeaponHeight = secondaryWeaponWidth * 0.5f;

        // Level progress frame in the top-left corner; the thin bar and ball below are placed
        // inside it.
        progressBgWidth = Screen.width * 0.09034908f;
        progressBgHeight = Screen.height * 0.28219178f;
        progressBgY = 0f;
        progressBgX = 0f;

        // The track the progress ball travels along, measured from the top of the screen.
        progressBarWidth = Screen.width * 0.0061601643f;
        progressBarHeight = Screen.height * 0.21506849f;
        progressBarY = Screen.height * 0.028767124f;
        progressBarX = Screen.width * 0.07186858f;

        // The ball is square and centred on the bar: its x is the bar's centre minus half the
        // ball, and its top starts half a ball below the bar top.
        progressBallWidthHeight = Screen.width * 0.03f;
        progressBallY = progressBarY + (progressBallWidthHeight / 2f);
        progressBallX = progressBarX - (progressBallWidthHeight/2f) + progressBarWidth/2f;

        // baseShieldHeight and baseHullHeight are the full bar heights; OnGUI scales them by the
        // current percentage.
        shieldBarWidth = Screen.width * 0.12f;
        baseShieldHeight = Screen.height * 0.33014f;
        shieldBarY = Screen.height * 0.049314976f;
        shieldBarX = Screen.width * 0.8501027f;

        // The hull bar sits inside the shield bar's area, lower and narrower.
        hullBarWidth = Screen.width * 0.0318f;
        baseHullHeight = Screen.height * 0.220548f;
        hullBarY = Screen.height * 0.139726f;
        hullBarX = Screen.width * 0.8932238f;

        // The wire's height follows its width, keeping the texture's aspect ratio.
        upgradesWireWidth = Screen.width * 0.825462f;
        upgradesWireHeight = upgradesWireWidth * 0.042288557f;
        upgradesWireY = Screen.height * 0.006849315f;
        upgradesWireX = Screen.width * 0.08829569f;

        // Life plugs start where the progress frame ends and step right by their own width, nine
        // in all.
        lifePlugsX = Screen.width * 0.09034908f;
        lifePlugsY = 0f;
        lifePlugsWidth = Screen.width * 0.039014373f;
        lifePlugsHeight = lifePlugsWidth * 0.6875f;

        // The recharge track runs from the end of the progress frame to the pause button's x.
        secoWeaponBallWidthHeight = Screen.width * 0.026694044f;
        secoWeaponRechargeXMin = Screen.width * 0.09034908f;
        // Subtracting the ball size keeps the ball's right edge at the pause button when it
        // reaches the end.
        secoWeaponRechargeXMax = (Screen.width *0.4517454f) - secoWeaponBallWidthHeight;
        secoWeaponRechargeY = Screen.height * 0.01923077f;

        // Main upgrade plugs are drawn from this x leftwards, one width per plug.
        mainUpgradePlugWidth = Screen.width * 0.024193548f;
        mainUpgradePlugHeight = mainUpgradePlugWidth * 1.05f;
        mainUpgradePlugY = Screen.height * 0.001369863f;
        mainUpgradePlugX = Screen.width * 0.8870637f;

        // Secondary plugs also run leftwards, stepping by secoUpgradePlugReduceBy rather than
        // their full width.
        secoUpgradePlugWidth = Screen.width * 0.038709678f;
        secoUpgradePlugHeight = secoUpgradePlugWidth * 0.59375f;
        secoUpgradePlugY = Screen.height * 0.016438356f;
        secoUpgradePlugX = Screen.width * 0.87269f;
        secoUpgradePlugReduceBy = secoUpgradePlugWidth * 0.65625f;

        // The pause button starts at the same x where the recharge track ends.
        pauseButtonWidth = Screen.width * 0.09856263f;
        pauseButtonHeight = Screen.height * 0.041095893f;
        pauseButtonY = 0f;
        pauseButtonX = Screen.width * 0.4517454f;

    }

    /// <summary>
    /// Called by Unity for every GUI event, several times per frame. While a game is played or the
    /// demo runs it draws the HUD, handles the pause button and fades the pause menu; otherwise it
    /// only draws the current menu.
    /// </summary>
    void OnGUI()
	{
        // In demo mode the HUD draws even though no game is being played, so the instruction pages
        // can point at its parts.
        if (GameController.Current.ActivelyPlayingGame() || demoMode)
        {
            // Layout depends on Screen size, so it is built on the first GUI pass rather than
            // earlier.
            if (!init)
            {
                Init();
            }

            GUI.DrawTexture(new Rect(rightCornerBackgroundX, rightCornerBackgroundY, rightCornerBackgroundWidth, rightCornerBackgroundHeight), rightCornerBackground);
            GUI.DrawTexture(new Rect(progressBgX, progressBgY, progressBgWidth, progressBgHeight), progressBg);
            // Share of the level played, capped at 1 so the ball stops at the top after the level
            // time runs out.
            float currLevelWeight = Mathf.Min(1f, GameController.Current.currLevelTime / GameController.Current.levelTime);
            // The ball moves up as the level progresses: at weight 0 it sits lowest, at 1 it
            // reaches progressBallY. On 800x480, travel is 103.2 - 36 = 67.2, so halfway puts it
            // about 33.6 pixels below the top position.
            float ballY = Mathf.Round(progressBallY + (((progressBarHeight - (progressBallWidthHeight *1.5f))) * (1 - currLevelWeight)));
            GUI.DrawTexture(new Rect(progressBallX, ballY, progressBallWidthHeight, progressBallWidthHeight), progressBall);

            // Shields are read as a 0 to 100 value; the demo shows them full.
            float percShields = SpaceShipControl.Current.Shields / 100f;

            if (demoMode)
            {
                percShields = 1f;
            }
            // Rounded so the clipping group and the texture offset land on whole pixels.
            float shieldHeight = Mathf.Round(baseShieldHeight * percShields);

            // The bar empties from the top: the group is pushed down by the missing height and
            // drawn only shieldHeight tall.
            float barY = shieldBarY + (baseShieldHeight - shieldHeight);
            GUI.BeginGroup(new Rect(shieldBarX, barY, shieldBarWidth, shieldHeight));
            // The full texture is drawn at a negative offset inside the group, so only its bottom
            // part shows; with a base of 100 and 40% shields the group is 40 tall and the texture
            // starts 60 above it.
            float shieldBarBgY = -(baseShieldHeight - shieldHeight);
            GUI.DrawTexture(new Rect(0f, shieldBarBgY, shieldBarWidth, baseShieldHeight), shieldBar);
            GUI.EndGroup();

            // Same top-down clipping as the shield bar, but the height is not rounded.
            float percHull = SpaceShipControl.Current.hull / 100f;
            float hullHeight = baseHullHeight * percHull;
            
            barY = hullBarY + (baseHullHeight - hullHeight);
            GUI.BeginGroup(new Rect(hullBarX, barY, hullBarWidth, hullHeight));
            float hullBarBgY = -(baseHullHeight - hullHeight);
            GUI.DrawTexture(new Rect(0f, hullBarBgY, hullBarWidth, baseHullHeight), hullBar);
            GUI.EndGroup();

            GUI.DrawTexture(new Rect(upgradesWireX, upgradesWireY, upgradesWireWidth, upgradesWireHeight), upgradesWire);

            // Nine slots are drawn in two passes: dead plugs where the index exceeds Lives, then
            // live plugs where it does not. Lives = 2 lights slots 0 to 2 and leaves 6 dead; Lives
            // of 8 or more lights all nine.
            float x = lifePlugsX;
            for (int i = 0; i < 9; i++)
            {
                if (i > SpaceShipControl.Current.Lives)
                {
                    GUI.DrawTexture(new Rect(x, lifePlugsY, lifePlugsWidth, lifePlugsHeight), lifePlugDead);
                }
                x += lifePlugsWidth;
            }
            // x is reset so the second pass uses the same slot positions as the first.
            x = lifePlugsX;
            for (int i = 0; i < 9; i++)
            {
                if (i <= SpaceShipControl.Current.Lives)
                {
                    GUI.DrawTexture(new Rect(x, lifePlugsY, lifePlugsWidth, lifePlugsHeight), lifePlugAlive);
                }
                x += lifePlugsWidth;
            }

            // While the secondary weapon recharges, a red ball moves along the track in proportion
            // to elapsed time; a full charge shows a green ball at the end.
            if (SpaceShipControl.Current.TimeSinceSecondary < SpaceShipControl.Current.TimeBetweenSecondary)
            {
                float ballX = Mathf.Min(secoWeaponRechargeXMax, Mathf.Lerp(secoWeaponRechargeXMin, secoWeaponRechargeXMax, SpaceShipControl.Current.TimeSinceSecondary / SpaceShipControl.Current.TimeBetweenSecondary));
                // GUI.color is a global tint, so it is saved and put back after the ball; the
                // saved copy has its alpha forced to 1.
                Color currColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
                GUI.color = new Color(1f, 0f, 0f, 1f);
                GUI.DrawTexture(new Rect(ballX, secoWeaponRechargeY, secoWeaponBallWidthHeight, secoWeaponBallWidthHeight), secoWeaponRechargeBall);
                GUI.color = currColor;
            }
            else
            {
                Color currColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
                GUI.color = new Color(0f, 1f, 0f, 1f);
                GUI.DrawTexture(new Rect(secoWeaponRechargeXMax, secoWeaponRechargeY, secoWeaponBallWidthHeight, secoWeaponBallWidthHeight), secoWeaponRechargeBall);
                GUI.color = currColor;
            }


            x = mainUpgradePlugX;
            // Main plugs scale weaponsPoints so 6 points give 15 plugs: 4 points give 4/6*15 = 10.
            // The demo shows a fixed 10.
            int cnt = (int)Mathf.Round(((float)rotor.weaponsPoints / 6)*15);

            if (demoMode)
            {
                cnt = 10;
            }
            
            // Plugs are drawn from right to left, each one plug width further left.
            for (int i = 0; i < cnt; i++)
            {
                GUI.DrawTexture(new Rect(x, mainUpgradePlugY, mainUpgradePlugWidth, mainUpgradePlugHeight), mainUpgradePlug);
                x -= mainUpgradePlugWidth;
            }
            x = secoUpgradePlugX;
            // Starts from the level above the current secondary weapon and steps down until the
            // upgrade table has an entry, so the highest defined cost is used.
            int secWeaponLvl = rotor.CurrSecondaryWeapon + 1;
            while (!rotor.secondaryWeaponUpgradePoints.ContainsKey(secWeaponLvl))
            {
                secWeaponLvl--;
            }

            // Plug count is the share of credits toward that cost, scaled to 14: 30 credits of a
            // 60 cost gives 0.5*14 = 7 plugs. The demo shows 5.
            cnt = (int)Mathf.Round(((float)rotor.credits / (float)rotor.secondaryWeaponUpgradePoints[secWeaponLvl]) * 14);

            if (demoMode)
            {
                cnt = 5;
            }
            // Plugs overlap because each step is secoUpgradePlugReduceBy, smaller than a plug's
            // width.
            for (int i = 0; i < cnt; i++)
            {
                GUI.DrawTexture(new Rect(x, secoUpgradePlugY, secoUpgradePlugWidth, secoUpgradePlugHeight), secoUpgradePlug);
                x -= secoUpgradePlugReduceBy;
            }

            // Weapon levels count from 1, the array from 0, so level 1 uses texture 0; higher
            // levels are clamped to the last texture.
            int weaponNum = SpaceShipControl.Current.currMainWeaponLevel - 1;
            if (weaponNum >= mainWeaponLevels.Length)
            {
                weaponNum = mainWeaponLevels.Length - 1;
            }
            GUI.DrawTexture(new Rect(primaryWeaponX, primaryWeaponY, primaryWeaponWidth, primaryWeaponHeight), mainWeaponLevels[weaponNum]);

            // The secondary icon uses the weapon in use, with the same offset by one and the same
            // clamp.
            weaponNum = SpaceShipControl.Current.GetWeaponInUse() - 1;
            if (weaponNum >= secondWeaponLevels.Length)
            {
                weaponNum = secondWeaponLevels.Length - 1;
            }
            GUI.DrawTexture(new Rect(secondaryWeaponX, secondaryWeaponY, secondaryWeaponWidth, secondaryWeaponHeight), secondWeaponLevels[weaponNum]);

            // The pause button toggles: while paused it starts the fade-out, otherwise it pauses
            // with the main pause menu.
            Rect pauseBtnRect = new Rect(pauseButtonX, pauseButtonY, pauseButtonWidth, pauseButtonHeight);
            GUI.DrawTexture(pauseBtnRect, pauseButton);
            // Checked on MouseDown, while menu buttons react on MouseUp; the demo ignores it.
            if (!demoMode && (Event.current.type == EventType.MouseDown) && ButtonPushed(pauseBtnRect))
            {
                // Leaving the pause also closes any open weapon preview and returns to the main
                // camera.
                if (Paused)
                {
                    EndPreview();
                    fadeOutPauseMenu = true;
                    currPauseFadeInOut = 0f;
                }
                else
                {
                    Pause(Menu.Pause);
                }
            }

            // The fade runs on currPauseFadeInOut. Pause() does not reset it; the end of a
            // fade-out sets it back to 0, which makes the next pause fade in from transparent.
            if (!demoMode && Paused)
            {
                if (fadeOutPauseMenu)
                {
                    // Alpha falls linearly from 1 to 0 over pauseFadeInOut: 0.25 seconds into a
                    // 0.5-second fade draws the menu at half opacity.
                    float alpha = 1 - currPauseFadeInOut / pauseFadeInOut;
                    GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
                    RenderMenu();
                    GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
                    // Once the fade time has passed, the game resumes: music returns from half
                    // volume, the next movement input is not skipped, and the menu and fade state
                    // are cleared.
                    if (currPauseFadeInOut > pauseFadeInOut)
                    {
                        Paused = false;
                        if (!musicMute)
                        {
                            GameController.Current.HalfMute(false);
                        }
                        // Cleared so the ship takes the next touch as normal movement after the
                        // menu closes.
                        SpaceShipControl.Current.ignoreNextMovement = 0f;
                        currMenu = Menu.None;
                        currPauseFadeInOut = 0f;
                        fadeOutPauseMenu = false;
                    }
                    // Added after the check, so the end test uses the time from the previous pass.
                    currPauseFadeInOut += Time.deltaTime;
                }
                else if (currPauseFadeInOut < pauseFadeInOut)
                {
                    // Fade-in mirrors the fade-out: alpha rises from 0 to 1 over pauseFadeInOut.
                    float alpha = currPauseFadeInOut / pauseFadeInOut;
                    GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
                    RenderMenu();
                    GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
                    currPauseFadeInOut += Time.deltaTime;
                }
                else
                {
                    // Once the fade-in is over, the menu is drawn at full opacity.
                    RenderMenu();
                } 
            }

            // In demo mode the instruction pages draw on top of the HUD without any pause logic.
            if (demoMode)
            {
                RenderMenu();
            }
        }
        else
        {
            // Outside play only the current menu is drawn, after the same one-time Init.
            if (!init)
            {
                Init();
            }
            RenderMenu();            
        }
	}

    /// <summary>
    /// Draws a darkening overlay where the screen needs one, then calls the Render method for
    /// currMenu. Nothing is drawn for Menu.None.
    /// </summary>
    private void RenderMenu()
    {
        if (currMenu == Menu.None)
        {
            return;
        }

        // Instruction pages, credits and quit confirmation draw their own backgrounds, so they get
        // no overlay.
        bool isInstructions = currMenu == Menu.Instructions1 || currMenu == Menu.Instructions2 || currMenu == Menu.Instructions3 || currMenu == Menu.InstructionsIngame1 || currMenu == Menu.InstructionsIngame2 || currMenu == Menu.InstructionsIngame3;
        if (currMenu != Menu.CreditsMainMenu)
        {
            if (!isInstructions && currMenu != Menu.ConfirmQuitPause && currMenu != Menu.ConfirmQuitSplash)
            {
                // For the preview and upgrade screens the overlay leaves the centre open: a strip
                // of 4.3% height across the top and a 15%-wide wing on each side.
                if (currMenu == Menu.Preview || currMenu == Menu.Upgrade)
                {
                    float headerHeight = Screen.height * 0.043f;
                    float wingWidth = Screen.width * 0.15f;
                    GUI.DrawTexture(new Rect(0f, 0f, Screen.width, headerHeight), pauseMenuOpaq);
                    GUI.DrawTexture(new Rect(0f, headerHeight, wingWidth, Screen.height), pauseMenuOpaq);
                    GUI.DrawTexture(new Rect(Screen.width - wingWidth, headerHeight, wingWidth, Screen.height), pauseMenuOpaq);
                }
                else
                {
                    GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), pauseMenuOpaq);
                }
            }
        }

        // Exactly one Render method runs per pass. Several of them change currMenu, and the new
        // screen is drawn from the next pass on.
        if (currMenu == Menu.Pause)
        {
            RenderPauseMenu();
        }
        else if (currMenu == Menu.Settings || currMenu == Menu.SettingsFromSplashScreen)
        {
            RenderSettingsMenu();
        }
        else if (currMenu == Menu.Shields)
        {
            RenderShieldsMenu();
        }
        else if (currMenu == Menu.Weapons1)
        {
            RenderWeapons1Menu();
        }
        else if (currMenu == Menu.Weapons2)
        {
            RenderWeapons2Menu();
        }
        else if (currMenu == Menu.Preview)
        {
            RenderPreviewMenu();
        }
        else if (currMenu == Menu.Upgrade || currMenu == Menu.UpgradeFromMainMenu)
        {
            RenderUpgradeMenu();
        }
        else if (currMenu == Menu.UpgradeBczPrimary || currMenu == Menu.UpgradeBczSecondary)
        {
            RenderUpgradeBczMenu();
        }
        else if (currMenu == Menu.ThanksForBuying)
        {
            RenderThanksForBuyingMenu();
        }
        else if (currMenu == Menu.InitLangSelect)
        {
            RenderInitLangSelectMenu();
        }
        else if (currMenu == Menu.SplashScreen)
        {
            RenderSplashScreenMenu();
        }
        else if (currMenu == Menu.CreditsMainMenu)
        {
            RenderCreditsMainMenu();
        }
        else if (currMenu == Menu.ConfirmQuitPause || currMenu == Menu.ConfirmQuitSplash)
        {
            RenderConfirmQuit();
        }
        else if (isInstructions)
        {
            RenderInstructions();
        }
    }

    /// <summary>
    /// Hit test against the live mouse position rather than the GUI event position. Unity's mouse y
    /// counts from the bottom, GUI y from the top, so it is flipped: on a 480-pixel screen a mouse
    /// y of 400 is GUI y 80. All four edges count as inside.
    /// </summary>
    public bool ButtonPushed(Rect btn)
    {
        float backY = Screen.height - Input.mousePosition.y;
        if (Input.mousePosition.x >= btn.x && Input.mousePosition.x <= (btn.x + btn.width) && backY >= btn.y && backY <= (btn.y+btn.height))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows the chosen weapon in the preview camera, switches rendering from the main camera to it
    /// and moves to the Preview screen. EndPreview is its counterpart.
    /// </summary>
    private void StartPreview(PreviewObject which)
    {
        currPreviewWeapon = which;
        previewCamera.Display(which);
        previewCamera.camera.enabled = true;
       
        GameController.Camera.enabled = false;
        currMenu = Menu.Preview;
    }

    /// <summary>
    /// Turns the preview off and the main camera back on; it leaves currMenu alone, so every caller
    /// sets the next screen itself.
    /// </summary>
    public void EndPreview()
    {
        previewCamera.Exit();
        previewCamera.camera.enabled = false;
        GameController.Camera.enabled = true;        
    }

    /// <summary>
    /// Opens a menu in paused state and halves the music unless music is muted; the fade-out in
    /// OnGUI undoes both.
    /// </summary>
    public void Pause(Menu menu)
    {
        currMenu = menu;
        Paused = true;
        if (!musicMute)
        {
            GameController.Current.HalfMute(true);
        }        
    }

    /// <summary>
    /// Offsets a label by one pixel right and down, so text drawn there first sits under the same
    /// text drawn in the original rectangle.
    /// </summary>
    public Rect Shadow(Rect rect)
    {
        return new Rect(rect.x + 1, rect.y + 1, rect.width, rect.height);
    }

    /// <summary>
    /// Asks whether to quit. YES calls Application.Quit(); NO returns to the pause menu or the
    /// splash screen, depending on which variant is shown.
    /// </summary>
    private void RenderConfirmQuit()
    {
        if (currMenu == Menu.ConfirmQuitSplash)
        {
            // The splash image is drawn 1.5 times as tall as the screen is wide. On 480x800 it is
            // 720 tall, so topY is 40 and black fills the bands; on 800x480 it is 1200 tall and
            // topY is -360.
            float topY = 0f;
            float widthHeight = Screen.width * 1.5f;
            if (widthHeight > Screen.height)
            {
                topY = -((widthHeight - Screen.height) / 2f);
            }
            else if (widthHeight < Screen.height)
            {
                topY = (Screen.height - widthHeight) / 2f;
            }
            // When the image is shorter than the screen, a black fill covers the bands above and
            // below it.
            if (topY > 0)
            {
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
            }
            // When the image is taller than the screen, it is drawn from the top edge and runs off
            // the bottom instead of being centred.
            if (topY < 0)
            {
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, widthHeight), splashBg);
            }
            else
            {
                GUI.DrawTexture(new Rect(0f, topY, Screen.width, widthHeight), splashBg);
            }
        }

        float x;
        float y;

        // The dialog is centred: on 800x480 the panel is 560x216 at (120, 132), with 48 pixels of
        // padding around the text.
        float width = Screen.width * 0.7f;
        float height = Screen.height * 0.45f;
        float btnX;
        float btnY;
        float btnWidth = Screen.width * 0.5f;

        y = (Screen.height / 2f) - (height / 2f);
        x = (Screen.width / 2f) - (width / 2f);
        GUI.DrawTexture(new Rect(x, y, width, height), pauseMenuHalfHeightBg);

        float padding = Screen.width * 0.06f;
        Rect r = new Rect(x + padding, y + padding, width - padding * 2, height * 0.66f);
        GUI.Label(Shadow(r), Text.Get("CONFIRM_QUIT"), textFontNormalCenteredShadow);
        GUI.Label(r, Text.Get("CONFIRM_QUIT"), textFontNormalCentered);

        // Each of the two buttons is a quarter of the screen wide.
        btnX = x + padding * 1.2f;
        // Buttons sit below the text area, which takes the top 66% of the panel: on 800x480 that
        // puts them at y = 132 + 142.6 + 48, about 322.6.
        btnY = y + height * 0.66f + padding;
        btnWidth = btnWidth / 2f;
        Rect btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("YES"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("YES"), textFontNormalCentered);
        // Quitting happens on the MouseUp that lands inside YES.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            Application.Quit();
        }

        // NO mirrors YES from the right edge of the panel, using the same inset.
        btnX = x + width - btnWidth - padding * 1.2f;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("NO"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("NO"), textFontNormalCentered);
        // NO goes back to whichever screen the dialog was opened over, judged by the variant.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            if (currMenu == Menu.ConfirmQuitPause)
            {
                currMenu = Menu.Pause;
            }
            else
            {
                currMenu = Menu.SplashScreen;
            }            
        }
    }

    /// <summary>
    /// Scrolls the credits upward from the bottom of the screen. Entries beginning with "*" are
    /// headers drawn large, and any click or the end of the scroll returns to the splash screen.
    /// </summary>
    private void RenderCreditsMainMenu()
    {
        // -1 marks a fresh start; the scroll begins just below the visible area.
        if (creditsY == -1f)
        {
            creditsY = Screen.height;
        }

        // Text.Get runs only when the cache is empty, so the list stays in the language it was
        // built in until RenderSettingsMenu clears it.
        if (creditsEntries == null)
        {
            string[] splits = Text.Get("CREDITS_CONTENT").Split('|');
            creditsEntries = new List<string>();
            creditsEntries.AddRange(splits);
        }

        float y = 0f;

        // Line height is 2.5% of the screen, or 4% on screens 430 pixels tall or less so text
        // stays readable.
        float height = Screen.height * 0.025f;
        if (Screen.height <= 430)
        {
            height = Screen.height * 0.04f;
        }

        // y is the offset of each entry from the scrolling top creditsY.
        for (int i = 0; i < creditsEntries.Count; i++)
        {
            string credit = creditsEntries[i];
            bool inBetween = false;
            // An entry directly followed by a header is the last of its group, and it gets a
            // larger gap below it.
            if (i < creditsEntries.Count - 1 && creditsEntries[i + 1].StartsWith("*"))
            {
                inBetween = true;
            }
            string toRender = credit;
            bool isHeader = false;
            // The leading "*" marks a header and is stripped before drawing.
            if (credit.StartsWith("*"))
            {
                isHeader = true;
                toRender = credit.Substring(1);
            }

            Rect r;
            Rect r2;

            if (isHeader)
            {
                r = new Rect(0f, y + Mathf.Round(creditsY), Screen.width, height * 1.5f);
                r2 = new Rect(r.x + 1, r.y + 2, r.width, r.height);
                GUI.Label(r2, toRender, textFontBigCenteredShadow);
                GUI.Label(r, toRender, textFontBigCentered);
            }
            else
            {
                r = new Rect(0f, y + Mathf.Round(creditsY), Screen.width, height * 1.2f);
                r2 = new Rect(r.x + 1, r.y + 2, r.width, r.height);
                GUI.Label(r2, toRender, textFontNormalCenteredShadow);
                GUI.Label(r, toRender, textFontNormalCentered);
            }

            // Advance after a header is 1.6 lines, after the last line of a group 2.7 lines,
            // otherwise 1 line; at 480 pixels a line is 19.2 pixels.
            if (isHeader)
            {
                y += height * 1.6f;
            }
            else if (inBetween)
            {
                y += height * 2.7f;
            }
            else
            {
                y += height;
            }
        }

        // Scrolls at 20 pixels per second whatever the screen size.
        creditsY -= 20 * Time.deltaTime;

        // The scroll ends when the top passes 80% of the screen height above the screen, whatever
        // the list's length: on a 480-pixel screen that takes (480 + 384) / 20 = 43.2 seconds.
        // creditsY is reset so the next visit starts from the bottom.
        if (Event.current.type == EventType.MouseUp || creditsY < -(Screen.height * 0.8f))
        {
            creditsY = Screen.height;
            currMenu = Menu.SplashScreen;
        }
    }

    /// <summary>
    /// First-run language picker with two buttons. Each stores its choice under "langPicked",
    /// clears the menu and asks CutSceneManager to show the splash screen.
    /// </summary>
    private void RenderInitLangSelectMenu()
    {
        float x;
        float y;

        float width = Screen.width * 0.7f;
        float height = Screen.height * 0.45f;
        float btnX;
        float btnY;
        float btnWidth;
        float padding;

        // Buttons span the panel minus 6% of screen width on each side.
        float sidePadding = Screen.width * 0.06f;
        btnWidth = width - sidePadding * 2.0f;

        // Gap between the two buttons is a third of a button's height.
        padding = standardButtonHeight / 3f;

        y = (Screen.height / 2f) - (height / 2f);
        x = (Screen.width / 2f) - (width / 2f);
        GUI.DrawTexture(new Rect(x, y, width, height), pauseMenuHalfHeightBg);

        GUI.Label(new Rect(x + sidePadding + 1, y + 1, width - sidePadding * 2, height * 0.56f), Text.Get("PICK_LANG"), textFontNormalCenteredShadow);
        GUI.Label(new Rect(x + sidePadding, y, width - sidePadding * 2, height * 0.56f), Text.Get("PICK_LANG"), textFontNormalCentered);

        btnX = x + sidePadding;
        // Buttons start below the first 40% of the panel, where the prompt text sits.
        btnY = y + height * 0.4f + sidePadding;
        Rect r = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        Rect r2 = new Rect(btnX + 1, btnY + 1, btnWidth, standardButtonHeight);
        GUI.DrawTexture(r, pauseMenuButtonBg);
        GUI.Label(r2, Text.Get("ENGLISH"), textFontNormalCenteredShadow);
        GUI.Label(r, Text.Get("ENGLISH"), textFontNormalCentered);
        // Writing currMenu directly leaves InitLangSelect, which SetMenu would refuse.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(r))
        {
            PlayerPrefs.SetInt("langPicked", 0);
            currMenu = Menu.None;
            CutSceneManager.Current.ShowSplashScreen();
        }

        // The second button sits one button height plus the gap below the first.
        btnY += standardButtonHeight + padding;
        r = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        r2 = new Rect(btnX + 1, btnY + 1, btnWidth, standardButtonHeight);
        GUI.DrawTexture(r, pauseMenuButtonBg);
        GUI.Label(r2, Text.Get("ICELANDIC"), textFontNormalCenteredShadow);
        GUI.Label(r, Text.Get("ICELANDIC"), textFontNormalCentered);
        if (Event.current.type == EventType.MouseUp && ButtonPushed(r))
        {
            PlayerPrefs.SetInt("langPicked", 1);
            currMenu = Menu.None;
            CutSceneManager.Current.ShowSplashScreen();
        }
    }

    /// <summary>
    /// Per-frame work that the instructions screen requests from OnGUI: turning to the next page or
    /// ending the demo when release is set, and hiding the play field once when doHide is set.
    /// </summary>
    private void Update()
    {
        // The click is recorded in OnGUI and applied here, once per frame, since OnGUI runs
        // several times per frame.
        if (release)
        {
            // Pages advance 1 to 2 to 3 in both the main-menu and in-game series.
            if (currMenu == Menu.Instructions1)
            {
                currMenu = Menu.Instructions2;
            }
            else if (currMenu == Menu.InstructionsIngame1)
            {
                currMenu = Menu.InstructionsIngame2;
            }
            else if (currMenu == Menu.Instructions2)
            {
                currMenu = Menu.Instructions3;
            }
            else if (currMenu == Menu.InstructionsIngame2)
            {
                currMenu = Menu.InstructionsIngame3;
            }
            else if (currMenu == Menu.Instructions3 || currMenu == Menu.InstructionsIngame3)
            {
                // After page 3 the main-menu series returns to the splash screen and the in-game
                // series to the pause menu.
                if (currMenu == Menu.Instructions3)
                {
                    currMenu = Menu.SplashScreen;
                }
                else
                {
                    currMenu = Menu.Pause;
                }
                // Ends the demo on every side: game state, HUD demo flag and ship demo mode.
                GameController.Current.SemiStarted = false;
                demoMode = false;
                // The saved ship position is handed over before the sentinel is restored, so the
                // next demo captures a fresh one.
                SpaceShipControl.Current.EndDemoMode(playerOrgPos);
                playerOrgPos = new Vector3(-999f, -999f, -999f);
                // Resetting tickCnt makes the next demo's first page wait again before accepting
                // clicks.
                tickCnt = 0;

                // Enemies moved away by doHide return to their recorded positions, and the record
                // is cleared for the next demo.
                foreach (Transform tf in orgPosses.Keys)
                {
                    tf.position = orgPosses[tf];
                }
                orgPosses.Clear();

                // Removes any objects tagged WeaponSecondWarhead that are still in the scene when
                // the demo ends.
                var weapons = GameObject.FindGameObjectsWithTag("WeaponSecondWarhead");
                foreach (GameObject g in weapons)
                {
                    if (g != null)
                    {
                        UnityEngine.Object.Destroy(g);
                    }
                }
            }
            // Cleared whether or not a page changed, so one click advances exactly one page.
            release = false;  
        }
        // Moves things off the play field by setting y to 999 and keeping x and z.
        if (doHide)
        {
            // Enemy tags follow the pattern Enemy_i_j with i from 1 to 19 and j from 1 to 2; their
            // positions are recorded before moving so they can be restored.
            for (int i = 1; i < 20; i++)
            {
                for (int j = 1; j < 3; j++)
                {
                    string t = "Enemy_" + i + "_" + j;
                    var enemies = GameObject.FindGameObjectsWithTag(t);
                    foreach(GameObject g in enemies)
                    {
                        orgPosses[g.transform] = g.transform.position;
                        g.transform.position = new Vector3(g.transform.position.x, 999f, g.transform.position.z);
                    }
                }
            }
            // Boss and projectile tags are hidden and recorded the same way.
            string[] tags = new string[] { "Boss", "EnemyWeapon", "BossWeapon", "CircleBall", "CircleShooter", "BossHound" };
            foreach (string t in tags)
            {
                var things = GameObject.FindGameObjectsWithTag(t);
                foreach (GameObject g in things)
                {
                    orgPosses[g.transform] = g.transform.position;
                    g.transform.position = new Vector3(g.transform.position.x, 999f, g.transform.position.z);
                }
            }

            // Minerals and power-ups are moved without recording their positions, so the demo's
            // end does not bring them back.
            var minerals = GameObject.FindGameObjectsWithTag("Mineral");
            foreach (GameObject g in minerals)
            {
                g.transform.position = new Vector3(g.transform.position.x, 999f, g.transform.position.z);
            }
            var powerUps = GameObject.FindGameObjectsWithTag("PowerUpWeapon");
            foreach (GameObject g in powerUps)
            {
                g.transform.position = new Vector3(g.transform.position.x, 999f, g.transform.position.z);
            }
            powerUps = GameObject.FindGameObjectsWithTag("PowerUpShield");
            foreach (GameObject g in powerUps)
            {
                g.transform.position = new Vector3(g.transform.position.x, 999f, g.transform.position.z);
            }
            // Cleared so hiding happens once per demo start.
            doHide = false;
        }
    }

    /// <summary>
    /// Draws one instruction page: the page text in a box at the bottom, numbered badges over the
    /// HUD, and an animated hand that steers the ship through a fixed demo. A click anywhere, once
    /// allowed, requests the next page through release.
    /// </summary>
    private void RenderInstructions()
    {
        // Ingame and main-menu pages share the same text keys; any page not 1 or 2 shows page 3's
        // text.
        string instructions = string.Empty;
        if (currMenu == Menu.Instructions1 || currMenu == Menu.InstructionsIngame1)
        {
            instructions = Text.Get("INSTRUCTIONS_1");
        }
        else if (currMenu == Menu.Instructions2 || currMenu == Menu.InstructionsIngame2)
        {
            instructions = Text.Get("INSTRUCTIONS_2");
        }
        else
        {
            instructions = Text.Get("INSTRUCTIONS_3");
        }

        // The first pass of a demo saves the ship's position and asks Update to clear the play
        // field.
        if (playerOrgPos.x == -999f)
        {
            playerOrgPos = SpaceShipControl.Current.transform.position;
            doHide = true;
        }

        // Counting stops at 11 because the click check only needs to know it has passed 10.
        if (tickCnt < 11)
        {
            tickCnt++;
        }

        // Badge width is 3.8% of screen width but at least 20 pixels: a 400-pixel screen gives
        // 15.2, raised to 20.
        float instructionNumberWidth = Screen.width * 0.037953794f;
        if (instructionNumberWidth < 20f)
        {
            instructionNumberWidth = 20f;
        }
        float instructionNumberHeight = instructionNumberWidth * 0.6956522f;

        // Page 1 puts badges 0 and 1 in the left and right corners and badge 2 centred between
        // them.
        if (currMenu == Menu.Instructions1 || currMenu == Menu.InstructionsIngame1)
        {
            float x = Screen.width * 0.01650165f;
            float y = Screen.height * 0.0220022f;

            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[0]);

            float middleX = (Screen.width / 2f) - instructionNumberWidth / 2f;
            GUI.DrawTexture(new Rect(middleX, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[2]);

            x = Screen.width - x - instructionNumberWidth;
            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[1]);
        }
        else if (currMenu == Menu.Instructions2 || currMenu == Menu.InstructionsIngame2)
        {
            // Page 2 places badges 3 to 6 at fixed fractions of the screen.
            float x = Screen.width * 0.885f;
            float y = Screen.height * 0.0770077f;

            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[3]);

            x = Screen.width * 0.89f;
            y = Screen.height * 0.31683168f;
            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[4]);

            x = Screen.width * 0.625f;
            y = Screen.height * 0.00417f;
            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[5]);

            x = Screen.width * 0.771875f;
            y = Screen.height * 0.020833f;
            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[6]);
        }
        else if (currMenu == Menu.Instructions3 || currMenu == Menu.InstructionsIngame3)
        {
            // Page 3 uses badges 7 to 9.
            float x = Screen.width * 0.240625f;
            float y = Screen.height * 0.00417f;
            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[7]);

            x = Screen.width * 0.38943896f;
            y = Screen.height * 0.01870187f;
            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[8]);

            x = Screen.width * 0.090759076f;
            y = Screen.height * 0.22442244f;
            GUI.DrawTexture(new Rect(x, y, instructionNumberWidth, instructionNumberHeight), instructionNumbers[9]);
        }

        // The shadow label is drawn before the box and the main label, and the box is drawn over
        // it.
        Rect shadow = new Rect(10 + 1, Screen.height * 0.4f + 1, Screen.width-20, Screen.height / 2f);
        GUI.Label(shadow, instructions, textFontNormalCenteredShadowWrapped);

        Rect r = new Rect(10, Screen.height * 0.4f, Screen.width-20, Screen.height / 2f);
        // Measures the wrapped text at the label's width, so the box can fit the text exactly; the
        // label is bottom-aligned within the lower half of the screen.
        float height = textFontNormalCenteredWrapped.CalcHeight(new GUIContent(instructions), Screen.width - 20);

        float h = Screen.height / 2f;
        float ty = Screen.height * 0.4f;

        // The box top is the label's bottom edge minus the text height and 5 pixels. On a
        // 480-pixel screen with 60-pixel text: 192 + (240 - 60 - 5) = 367.
        float startY = ty + (h - height - 5f);

        // The hand keeps its texture's aspect ratio: on an 800-pixel-wide screen it is 80 wide and
        // about 192.6 tall.
        float fingerWidth = Screen.width * 0.1f;
        float fingerHeight = fingerWidth * 2.4074075f;

        // The hand stands just above the text box: 367 - 192.6 - 10 gives about 164.4 in the
        // example above.
        float endY = startY - fingerHeight - 10;

        // Hand swing end points are centred on 25% and 75% of screen width.
        float startX = Screen.width * 0.25f - fingerWidth / 2f;
        float endX = Screen.width * 0.75f - fingerWidth / 2f;

        // Default hand position is screen centre; steps 3 and 4 keep it there.
        float currx = Screen.width / 2f - fingerWidth / 2f;

        // Step 1 swings the hand between the two end points with Hermite easing, one swing per
        // handTime. It starts from the right, and after four swings (12 seconds) it is back on the
        // right and moves to step 2.
        if (step == 1)
        {
            if (goingUp)
            {
                currx = Mathfx.Hermite(endX, startX, currHandTime / handTime);
            }
            else
            {
                currx = Mathfx.Hermite(startX, endX, currHandTime / handTime);
            }
            currHandTime += Time.deltaTime;
            if (currHandTime >= handTime)
            {
                currHandTime = 0f;
                goingUp = !goingUp;
                swingCnt++;
                // An even number of swings leaves goingUp true again, so the next pass through
                // step 1 starts from the right as well.
                if (swingCnt >= 4)
                {
                    step++;
                    swingCnt = 0;
                }
            }
            
            Rect rr = new Rect(currx, endY, fingerWidth, fingerHeight);
            GUI.DrawTexture(rr, fingerInstructions1);
            // The ship follows the hand. The GUI y is flipped to Unity's bottom-up screen space,
            // and 2.5% of the height is added so the ship sits just above the fingertip.
            SpaceShipControl.Current.CalculatePosition(new Vector3(currx, Screen.height - endY - Screen.height * 0.025f));
        }
        else if (step == 2)
        {
            // Step 2 eases the hand from the right point to the centre over handTime, then turns
            // off forced shooting for the next steps.
            currx = Mathfx.Hermite(endX, Screen.width / 2f - fingerWidth / 2f, currHandTime / handTime);
            currHandTime += Time.deltaTime;
            if (currHandTime >= handTime)
            {
                currHandTime = 0f;
                step++;
                SpaceShipControl.Current.DemoOverrideShoot = false;
            }

            Rect rr = new Rect(currx, endY, fingerWidth, fingerHeight);
            GUI.DrawTexture(rr, fingerInstructions1);
            SpaceShipControl.Current.CalculatePosition(new Vector3(currx, Screen.height - endY - Screen.height * 0.025f));
        }
        else if (step == 3)
        {
            // Step 3 holds the hand at the centre for 2 seconds, then spawns the demo weapon at
            // the ship's position and rotation.
            currHandTime += Time.deltaTime;
            if (currHandTime >= 2f)
            {
                currHandTime = 0f;
                step++;
                // The instantiated object must have a WeaponShatterBall component, or the
                // following line fails.
                demoWeaponInst = ((GameObject)GameObject.Instantiate(demoWeapon, SpaceShipControl.Current.transform.position, SpaceShipControl.Current.transform.rotation)).GetComponent<WeaponShatterBall>();
                demoWeaponInst.demoMode = true;
            }
            Rect rr = new Rect(currx, endY, fingerWidth, fingerHeight);
            GUI.DrawTexture(rr, fingerInstructions1);
            SpaceShipControl.Current.CalculatePosition(new Vector3(currx + 5, Screen.height - endY - Screen.height * 0.025f));
        }
        else if (step == 4)
        {
            // Step 4 shows the second hand texture for 4 seconds, then shatters the demo weapon
            // and turns forced shooting back on.
            currHandTime += Time.deltaTime;
            if (currHandTime >= 4f)
            {
                currHandTime = 0f;
                step++;
                // Shatter() is called before the reference is dropped; step 3 always sets
                // demoWeaponInst first, so it is not null here.
                demoWeaponInst.Shatter();
                demoWeaponInst = null;
                SpaceShipControl.Current.DemoOverrideShoot = true;
            }
            Rect rr = new Rect(currx, endY, fingerWidth, fingerHeight);
            GUI.DrawTexture(rr, fingerInstructions2);
            SpaceShipControl.Current.CalculatePosition(new Vector3(currx + 5, Screen.height - endY - Screen.height * 0.025f));
        }
        else if (step == 5)
        {
            // Step 5 eases the hand from the centre back to the right point, then the cycle
            // restarts at step 1.
            currx = Mathfx.Hermite(Screen.width / 2f - fingerWidth / 2f, endX, currHandTime / handTime);
            currHandTime += Time.deltaTime;
            if (currHandTime >= handTime)
            {
                currHandTime = 0f;
                step = 1;
            }

            Rect rr = new Rect(currx, endY, fingerWidth, fingerHeight);
            GUI.DrawTexture(rr, fingerInstructions1);
            SpaceShipControl.Current.CalculatePosition(new Vector3(currx, Screen.height - endY - Screen.height * 0.025f));
        }

        // The box is 5 pixels wider than the text on each side and starts at the measured text
        // top.
        Rect box = new Rect(5, startY, Screen.width - 10, height + 10);
        GUI.Box(box, string.Empty);

        GUI.Label(r, instructions, textFontNormalCenteredWrapped);

        Rect btn = new Rect(0, 0, Screen.width, Screen.height);

        // The whole screen acts as one button, but only after more than 10 passes so the click
        // that opened the page does not also turn it.
        if (tickCnt > 10 && Event.current.type == EventType.MouseUp && ButtonPushed(btn))
        {
            release = true;
        }
    }

	/// <summary>
	/// Main pause menu: upgrade, shields, weapons, settings, instructions and exit buttons stacked
	/// down a centred panel. Each button switches currMenu, or starts a preview or the in-game
	/// demo.
	/// </summary>
	private void RenderPauseMenu()
    {
        // showUpgrade is always true here, so every branch that tests it runs.
        bool showUpgrade = false;
        showUpgrade = true;

        // Screens up to 250 pixels wide get a wider, taller panel and wider buttons. On 800x480
        // the panel is 560 wide and buttons start at y 108 with a step of 25 + 14.4 = 39.4 pixels.
        float menuWidth = Screen.width * 0.7f;
        if (Screen.width <= 250)
        {
            menuWidth = Screen.width * 0.8f;
        }
        float menuX = Mathf.Round((Screen.width / 2f) - (menuWidth / 2f));
        float menuY = Screen.height * 0.078f;
        float menuHeight = Screen.height * 0.76575345f;
        if (Screen.width <= 250)
        {
            menuHeight = Screen.height * 0.85f;
        }
        float btnY = Screen.height * 0.225f;
        float btnWidth = Screen.width * 0.5f;
        if (Screen.width <= 250)
        {
            btnWidth = Screen.width * 0.6f;
        }
        float btnX = Mathf.Round((Screen.width / 2f) - (btnWidth / 2f));

        float spacingY = Screen.height * 0.03f;

        GUI.DrawTexture(new Rect(menuX, menuY, menuWidth, menuHeight), pauseMenuBg);
        // The upgrade button is hidden once the "backgroundColor" preference exists with a
        // non-zero value.
        if (!PlayerPrefs.HasKey("backgroundColor") || PlayerPrefs.GetInt("backgroundColor", 0) == 0)
        {
            if (showUpgrade)
            {
                Rect upgradeBtnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
                GUI.DrawTexture(upgradeBtnRect, pauseMenuButtonBg);
                GUI.Label(new Rect(btnX + 1, btnY + 1, btnWidth, standardButtonHeight), Text.Get("UPGRADE"), textFontNormalCenteredShadow);
                GUI.Label(new Rect(btnX, btnY, btnWidth, standardButtonHeight), Text.Get("UPGRADE"), textFontNormalCentered);
                
                // Upgrade opens the ship preview and then replaces the Preview menu that
                // StartPreview set with Upgrade.
                if (Event.current.type == EventType.MouseUp && ButtonPushed(upgradeBtnRect))
                {
                    StartPreview(PreviewObject.RotorUpgrade);
                    currMenu = Menu.Upgrade;
                }
            }
        }

        // The shields row keeps its place whether or not the upgrade button is drawn, one and a
        // half steps lower.
        btnY = btnY + (standardButtonHeight + spacingY) * 1.5f;

        Rect btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        Rect shadow = new Rect(btnX + 1, btnY + 1, btnWidth, standardButtonHeight);
        if (showUpgrade)
        {
            GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        }
        // Shields scaled by 1/100 and then 100 is just Shields rounded to a whole number; it
        // replaces "%%" in the label.
        int shieldPerc = (int)Mathf.Round(((float)SpaceShipControl.Current.Shields / 100f)*100f);
        GUI.Label(shadow, Text.Get("SHIELDS_MENU").Replace("%%",shieldPerc.ToString()), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("SHIELDS_MENU").Replace("%%",shieldPerc.ToString()), textFontNormalCentered);
        if (showUpgrade && Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            currMenu = Menu.Shields;
        }

        btnY += (standardButtonHeight + spacingY);
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        shadow = new Rect(btnX + 1, btnY + 1, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(shadow, Text.Get("WEAPONS"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("WEAPONS"), textFontNormalCentered);
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            currMenu = Menu.Weapons1;
        }

        btnY += (standardButtonHeight + spacingY);
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        shadow = new Rect(btnX + 1, btnY + 1, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(shadow, Text.Get("SETTINGS"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("SETTINGS"), textFontNormalCentered);
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            currMenu = Menu.Settings;
        }

        btnY += (standardButtonHeight + spacingY);
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        shadow = new Rect(btnX + 1, btnY + 1, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(shadow, Text.Get("INSTRUCTIONS"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("INSTRUCTIONS"), textFontNormalCentered);
        // Instructions from the pause menu start the live demo: the ship enters demo mode with
        // forced shooting and the in-game page series begins.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            currMenu = Menu.InstructionsIngame1;
            SpaceShipControl.Current.DemoMode = true;
            SpaceShipControl.Current.DemoOverrideShoot = true;
            demoMode = true;
            // Returning stops the rest of the menu from handling the same click.
            return;
        }

        // The exit button gets an extra gap above it to set it apart.
        btnY += (standardButtonHeight + spacingY)*1.5f + spacingY * 1.0f;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        shadow = new Rect(btnX + 1, btnY + 1, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(shadow, Text.Get("EXIT"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("EXIT"), textFontNormalCentered);
        // EXIT returns to the splash screen when no game has started; during a game it starts the
        // fade-out, which resumes play.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            if (!GameController.Current.Started)
            {
                currMenu = Menu.SplashScreen;
            }
            else
            {
                fadeOutPauseMenu = true;
                currPauseFadeInOut = 0f;
            }
        }
	}

    /// <summary>
    /// Describes the weapon being previewed and offers what its status allows: an active label, an
    /// ACTIVATE button, or activation progress with a buy button. BACK returns to the weapon list
    /// page the weapon belongs on.
    /// </summary>
    private void RenderPreviewMenu()
    {
        float width = Screen.width * 0.85f;
        float height = Screen.height * 0.77f;

        float x = (Screen.width - width) / 2f;
        float y;
        float btnX = Screen.width * 0.25f;
        float halfWidth = Screen.width * 0.5f;
        float padding = Screen.height * 0.0273973f;

        // The no-internet message replaces the whole screen until OK is clicked.
        if (showNoInternetWarning)
        {
            // The style is created on first use because Init does not build it.
            if (msgStyle == null)
            {
                msgStyle = GameController.Current.GetCorrectFont(FontSize.Medium);
                msgStyle.alignment = TextAnchor.UpperCenter;
                msgStyle.wordWrap = true;
            }
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);

            int w = (int)Mathf.Round(Screen.width * 0.66f);
            int h = (int)Mathf.Round(Screen.height * 0.25f);
            int x2 = (int)Mathf.Round((Screen.width / 2f) - (w / 2f));
            int y2 = (int)Mathf.Round((Screen.height / 2f) - (h / 2f));
            Rect msgRect = new Rect(x2, y2, w, h);
            GUI.Label(msgRect, Text.Get("NO_INTERNET"), msgStyle);

            int okw = (int)Mathf.Round(Screen.width * 0.33f);
            int okX = (int)Mathf.Round((Screen.width / 2f) - (okw / 2f));
            int okY = (int)Mathf.Round((Screen.height / 2f) + (h / 2f));
            Rect okRect = new Rect(okX, okY, okw, standardButtonHeight);
            GUI.DrawTexture(okRect, pauseMenuButtonBg);
            GUI.Label(Shadow(okRect), Text.Get("OK"), textFontNormalCenteredShadow);
            GUI.Label(okRect, Text.Get("OK"), textFontNormalCentered);
            if (Event.current.type == EventType.MouseUp && ButtonPushed(okRect))
            {
                showNoInternetWarning = false;
            }

            // Nothing else is drawn or handled while the warning is up.
            return;
        }

        // The panel is 77% of the height divided by 1.3, about 59%, placed at 40% of the height so
        // it sits below the preview model.
        height /= (13f/10f);

        y = Screen.height * 0.4f;
        
        GUI.DrawTexture(new Rect(x, y, width, height), pauseMenuHalfHeightBg);

        float allPadding = Screen.width * 0.06f;

        // The text key is chosen by weapon; any value not listed falls back to the missile text.
        string instructions = "PREVIEW_MISSILE";
        if (currPreviewWeapon == PreviewObject.RotorDoubleMissile)
        {
            instructions = "PREVIEW_DOUBLEMISSILE";
        }
        else if (currPreviewWeapon == PreviewObject.RotorTrackingMissile)
        {
            instructions = "PREVIEW_TRACKINGMISSILE";
        }
        else if (currPreviewWeapon == PreviewObject.RotorFireRing)
        {
            instructions = "PREVIEW_FIRERING";
        }
        else if (currPreviewWeapon == PreviewObject.RotorShatterDrone)
        {
            instructions = "PREVIEW_SHATTERDRONE";
        }
        else if (currPreviewWeapon == PreviewObject.RotorFlameThrower)
        {
            instructions = "PREVIEW_FLAMETHROWER";
        }
        else if (currPreviewWeapon == PreviewObject.RotorPlasmaTorpedo)
        {
            instructions = "PREVIEW_PLASMATORPEDO";
        }
        else if (currPreviewWeapon == PreviewObject.RotorIonLaser)
        {
            instructions = "PREVIEW_IONLASER";
        }
        else if (currPreviewWeapon == PreviewObject.RotorMorningStar)
        {
            instructions = "PREVIEW_MORNINGSTAR";
        }
        else if (currPreviewWeapon == PreviewObject.RotorNuclearMissile)
        {
            instructions = "PREVIEW_NUCLEARMISSILE";
        }        

        string preview = Text.Get(instructions);
        // On screens up to 430 pixels tall, text of 250 characters or more is swapped for the key
        // with "_ALT_SMALL" appended.
        if (Screen.height <= 430)
        {
            if (preview.Length >= 250)
            {
                preview = Text.Get(instructions + "_ALT_SMALL");
            }
        }

        Rect r = new Rect(x + allPadding, y + allPadding * 0.9f, width - allPadding * 2, height * 0.66f);
        GUI.Label(Shadow(r), preview, textFontNormalLeftShadow);
        GUI.Label(r, preview, textFontNormalLeft);

        float rx = x + allPadding;
        // The status row sits at 70% of the panel height, or 60% on screens up to 350 pixels tall.
        float ry = y + allPadding + height * 0.7f;
        if (Screen.height <= 350)
        {
            ry = y + allPadding + height * 0.6f;
        }

        // The status decides the layout: Active shows an icon and label, InActiveButAvailable adds
        // an ACTIVATE button, and anything else shows activation progress.
        SecondaryWeaponStatus status = SpaceShipControl.Current.GetSecondaryWeaponStatus(currPreviewWeapon);
        if (status == SecondaryWeaponStatus.Active)
        {
            GUI.DrawTexture(new Rect(rx, ry, padding, padding), rotorWeaponActive);

            r = new Rect(rx + padding + allPadding, ry, padding*3.5f, padding);
            GUI.Label(Shadow(r), Text.Get("ACTIVE"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("ACTIVE"), textFontNormalCentered);
        }
        else if (status == SecondaryWeaponStatus.InActiveButAvailable)
        {
            r = new Rect(rx, ry, padding, padding);
            GUI.DrawTexture(r, rotorWeaponInActive);

            float ax = rx + padding;
            r = new Rect(ax, ry, padding*5f, padding);
            GUI.Label(Shadow(r), Text.Get("AVAILABLE"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("AVAILABLE"), textFontNormalCentered);

            // Action buttons are half the panel wide and aligned with the panel's right inset.
            float bw = width * 0.5f;
            float bx = Screen.width - rx - bw;

            r = new Rect(bx, ry - (padding / 3), bw, standardButtonHeight);
            GUI.DrawTexture(r, pauseMenuButtonBg);
            GUI.Label(Shadow(r), Text.Get("ACTIVATE"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("ACTIVATE"), textFontNormalCentered);
            // Activation is left to SpaceShipControl; the screen reads the new status on the next
            // pass.
            if (Event.current.type == EventType.MouseUp && ButtonPushed(r))
            {
                SpaceShipControl.Current.ActivateWeapon(currPreviewWeapon);
            }
        }
        else
        {
            // Weapons not yet available show their progress above the status row, in two rows one
            // padding high.
            float padding2 = Screen.height * 0.0054795f;
            // The percent goes into the label truncated to an integer; the bar uses the full
            // value.
            float perc = SpaceShipControl.Current.GetPercToNextSecondaryWeaponUpgrade();
            int percInt = (int)perc;
            r = new Rect(rx, ry - padding * 2f - padding2*2f, width, padding);
            GUI.Label(Shadow(r), Text.Get("ACTIVATION_PROGRESS").Replace("%%", percInt + "%"), textFontNormalLeftShadow);
            GUI.Label(r, Text.Get("ACTIVATION_PROGRESS").Replace("%%", percInt + "%"), textFontNormalLeft);

            // Only the weapon next in line gets a progress bar and the activating icon; the others
            // show a "not next in line" note.
            if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == (int)currPreviewWeapon)
            {
                float totalW = width - allPadding * 2f;
                GUI.DrawTexture(new Rect(rx, ry - padding - padding2*2f, totalW, padding), rotorSecoWeaponProgressBackground);
                if (perc > 0f)
                {
                    // The bar fills 2 pixels inside its frame on each side: with a 584-pixel frame
                    // and 25%, it is 0.25 * 580 = 145 pixels wide.
                    float progressWidth = (perc / 100f) * (totalW-4);
                    GUI.DrawTexture(new Rect(rx + 2, ry - padding - padding2 * 2f + 2f, progressWidth, padding - 5f), rotorSecoWeaponProgress);
                }

                GUI.DrawTexture(new Rect(rx, ry, padding, padding), rotorWeaponActivating);
            }
            else
            {
                r = new Rect(rx, ry - padding - padding2 * 2f, width, padding);
                GUI.Label(Shadow(r), Text.Get("NOT_NEXT_IN_LINE"), textFontNormalLeftShadow);
                GUI.Label(r, Text.Get("NOT_NEXT_IN_LINE"), textFontNormalLeft);

                GUI.DrawTexture(new Rect(rx, ry, padding, padding), rotorWeaponNotReached);
            }

            float ax = rx + padding;
            r = new Rect(ax, ry, padding * 5f, padding);
            GUI.Label(Shadow(r), Text.Get("INACTIVE"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("INACTIVE"), textFontNormalCentered);

            // showBuyButton is always true, so the buy button is always drawn for weapons not yet
            // available.
            bool showBuyButton = false;
            showBuyButton = true;

            if (showBuyButton)
            {
                float bw = width * 0.5f;
                float bx = Screen.width - rx - bw;

                r = new Rect(bx, ry - padding / 3, bw, standardButtonHeight);
                GUI.DrawTexture(r, pauseMenuButtonBg);
                GUI.Label(Shadow(r), Text.Get("WEAPON_BUY"), textFontNormalCenteredShadow);
                GUI.Label(r, Text.Get("WEAPON_BUY"), textFontNormalCentered);
                if (Event.current.type == EventType.MouseUp && ButtonPushed(r))
                {
                    // Purchasing is attempted only when some network is reachable; otherwise the
                    // warning screen is shown instead.
                    if(Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        showNoInternetWarning = true;
                    }
                    else
                    {
                        AndroidBuying.PurchaseItem(currPreviewWeapon);
                    }
                }
            }
        }

        ry = y + height - allPadding - standardButtonHeight;
        Rect btn = new Rect(btnX, ry, halfWidth, standardButtonHeight);
        GUI.DrawTexture(btn, pauseMenuButtonBg);
        GUI.Label(Shadow(btn), Text.Get("BACK"), textFontNormalCenteredShadow);
        GUI.Label(btn, Text.Get("BACK"), textFontNormalCentered);
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btn))
        {
            // Weapons whose numeric value is below 6 return to the first list page, the rest to
            // the second.
            if ((int)currPreviewWeapon < 6)
            {
                currMenu = Menu.Weapons1;
            }
            else
            {
                currMenu = Menu.Weapons2;
            }
            
            // The preview is closed after the menu is chosen, so the main camera comes back.
            EndPreview();
        }
    }

	/// <summary>
	/// Toggles music, sound effects and language, saving each to PlayerPrefs at once. BACK returns
	/// to the splash screen or the pause menu depending on how it was opened.
	/// </summary>
	private void RenderSettingsMenu () {

        // From the splash screen the splash background is drawn first; unlike the splash menu
        // itself, a too-tall image is drawn at its negative topY and so is cropped evenly top and
        // bottom.
        if (currMenu == Menu.SettingsFromSplashScreen)
        {
            float topY = 0f;
            float widthHeight = Screen.width * 1.5f;
            if (widthHeight > Screen.height)
            {
                topY = -((widthHeight - Screen.height) / 2f);
            }
            else if (widthHeight < Screen.height)
            {
                topY = (Screen.height - widthHeight) / 2f;
            }
            if (topY > 0)
            {
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
            }
            GUI.DrawTexture(new Rect(0f, topY, Screen.width, widthHeight), splashBg);
        }

        // Same panel and button layout as the pause menu.
        float menuWidth = Screen.width * 0.7f;
        if (Screen.width <= 250)
        {
            menuWidth = Screen.width * 0.8f;
        }
        float menuX = Mathf.Round((Screen.width / 2f) - (menuWidth / 2f));
        float menuY = Screen.height * 0.078f;
        float menuHeight = Screen.height * 0.76575345f;
        if (Screen.width <= 250)
        {
            menuHeight = Screen.height * 0.85f;
        }
        float btnY = Screen.height * 0.225f;
        float btnWidth = Screen.width * 0.5f;
        if (Screen.width <= 250)
        {
            btnWidth = Screen.width * 0.6f;
        }
        float btnX = Mathf.Round((Screen.width / 2f) - (btnWidth / 2f));

        float spacingY = Screen.height * 0.03f;

        GUI.DrawTexture(new Rect(menuX, menuY, menuWidth, menuHeight), pauseMenuBg);
        //menu
        Rect btnRect = new Rect(btnX, btnY, btnWidth * 0.66f, standardButtonHeight);
        // Toggle buttons take the left two thirds of the button width; the right third shows ON or
        // OFF.
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MUSIC"), textFontNormalCenteredShadow);
		GUI.Label (btnRect, Text.Get ("MUSIC"), textFontNormalCentered);

		// Mutes the music fully, or restores it to half volume.
		if ((Event.current.type == EventType.MouseUp) && ButtonPushed (btnRect)) {
            musicMute = !musicMute;
            if (musicMute)
            {
                GameController.Current.MuteMusic(true);
                PlayerPrefs.SetInt("musicMute", 1);
            }
            else
            {
                // Unmuting calls HalfMute(true) rather than MuteMusic(false), which matches the
                // half volume Pause() sets; the pause fade-out later calls HalfMute(false).
                GameController.Current.HalfMute(true);
                PlayerPrefs.SetInt("musicMute", 0);
            }
		}

        // The label shows the state after any click in this pass, since the flag was already
        // flipped above.
        if (!musicMute)
        {
            Rect r = new Rect(btnX + (btnWidth * 0.66f), btnY, btnWidth * 0.33f, standardButtonHeight);
            GUI.Label(Shadow(r), Text.Get("ON"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("ON"), textFontNormalCentered);
		}
		else
		{
            Rect r = new Rect(btnX + (btnWidth * 0.66f), btnY, btnWidth * 0.33f, standardButtonHeight);
            GUI.Label(Shadow(r), Text.Get("OFF"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("OFF"), textFontNormalCentered);
        }

        // Each later row is drawn a little higher than its btnY: half a spacing for effects, a
        // whole spacing for language, tightening the list.
        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY - (spacingY * 0.5f), btnWidth * 0.66f, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("EFFECTS"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("EFFECTS"), textFontNormalCentered);

        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            fxMute = !fxMute;
            if (fxMute)
            {
                GameController.Current.MuteEffects(true);
                PlayerPrefs.SetInt("fxMute", 1);
            }
            else
            {
                GameController.Current.MuteEffects(false);
                PlayerPrefs.SetInt("fxMute", 0);
            }
        }

        if (!fxMute)
        {
            Rect r = new Rect(btnX + (btnWidth * 0.66f), btnY - (spacingY * 0.5f), btnWidth * 0.33f, standardButtonHeight);
            GUI.Label(Shadow(r), Text.Get("ON"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("ON"), textFontNormalCentered);
        }
        else
        {
            Rect r = new Rect(btnX + (btnWidth * 0.66f), btnY - (spacingY * 0.5f), btnWidth * 0.33f, standardButtonHeight);
            GUI.Label(Shadow(r), Text.Get("OFF"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("OFF"), textFontNormalCentered);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY - (spacingY * 0.5f * 2f), btnWidth * 0.66f, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("LANGUAGE"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("LANGUAGE"), textFontNormalCentered);
        // Language flips between the two supported ones, and the choice is saved under the same
        // key the first-run picker uses.
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            if (Text.CurrLanguage == Language.En)
            {
                Text.CurrLanguage = Language.Is;
                PlayerPrefs.SetInt("langPicked", 1);
            }
            else
            {
                Text.CurrLanguage = Language.En;
                PlayerPrefs.SetInt("langPicked", 0);
            }
            // Clearing the cache makes the credits rebuild in the new language the next time they
            // are shown.
            creditsEntries = null;
        }

        if (Text.CurrLanguage == Language.En)
        {
            Rect r = new Rect(btnX + (btnWidth * 0.66f), btnY - (spacingY * 0.5f * 2f), btnWidth * 0.33f, standardButtonHeight);
            GUI.Label(Shadow(r), Text.Get("ENGLISH"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("ENGLISH"), textFontNormalCentered);
        }
        else
        {
            Rect r = new Rect(btnX + (btnWidth * 0.66f), btnY - (spacingY * 0.5f * 2f), btnWidth * 0.33f, standardButtonHeight);
            GUI.Label(Shadow(r), Text.Get("ICELANDIC"), textFontNormalCenteredShadow);
            GUI.Label(r, Text.Get("ICELANDIC"), textFontNormalCentered);
        }

        // BACK is placed four rows further down plus one spacing, near the bottom of the panel:
        // about y 358.8 on a 480-pixel screen.
        btnY += ((standardButtonHeight + spacingY) * 4f) + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("BACK"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("BACK"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
		{
            if (currMenu == Menu.SettingsFromSplashScreen)
            {
                currMenu = Menu.SplashScreen;
            }
            else
            {
                currMenu = Menu.Pause;
            }
		}
	}

	/// <summary>
	/// Lists six shield packs to buy; each button starts an in-app purchase at once, and BACK
	/// returns to the pause menu.
	/// </summary>
	private void RenderShieldsMenu () {

        float menuWidth = Screen.width * 0.7f;
        if (Screen.width <= 250)
        {
            menuWidth = Screen.width * 0.8f;
        }
        float menuX = Mathf.Round((Screen.width / 2f) - (menuWidth / 2f));
        float menuY = Screen.height * 0.078f;
        float menuHeight = Screen.height * 0.76575345f;
        if (Screen.width <= 250)
        {
            menuHeight = Screen.height * 0.85f;
        }
        float btnY = Screen.height * 0.225f;
        float btnWidth = Screen.width * 0.5f;
        if (Screen.width <= 250)
        {
            btnWidth = Screen.width * 0.6f;
        }
        float btnX = Mathf.Round((Screen.width / 2f) - (btnWidth / 2f));

        float spacingY = Screen.height * 0.03f;

        GUI.DrawTexture(new Rect(menuX, menuY, menuWidth, menuHeight), pauseMenuBg);

        Rect btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("SHIELD_100"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("SHIELD_100"), textFontNormalCentered);
        // Purchases here go straight to AndroidBuying, without the network check the weapon
        // preview makes.
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            AndroidBuying.PurchaseItem(PreviewObject.RotorShields100);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("SHIELD_200"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("SHIELD_200"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            AndroidBuying.PurchaseItem(PreviewObject.RotorShields200);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("SHIELD_500"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("SHIELD_500"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            AndroidBuying.PurchaseItem(PreviewObject.RotorShields500);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("SHIELD_2000"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("SHIELD_2000"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            AndroidBuying.PurchaseItem(PreviewObject.RotorShields2000);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("SHIELD_10000"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("SHIELD_10000"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            AndroidBuying.PurchaseItem(PreviewObject.RotorShields10000);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("SHIELD_100000"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("SHIELD_100000"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            AndroidBuying.PurchaseItem(PreviewObject.RotorShields100000);
        }

        // BACK gets an extra spacing above it, separating it from the purchase buttons.
        btnY += standardButtonHeight + spacingY + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("BACK"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("BACK"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            currMenu = Menu.Pause;
        }
    }

    /// <summary>
    /// Main menu over the splash image: bullet-and-label rows for play, intro, settings, upgrade,
    /// instructions and credits. A click outside the rows, in the right quarter, or above or below
    /// them also starts the game.
    /// </summary>
    private void RenderSplashScreenMenu()
    {

        // Same splash image placement as the quit dialog: a too-tall image is anchored to the top,
        // and a short one is centred with black bands.
        float topY = 0f;
        float widthHeight = Screen.width * 1.5f;
        if (widthHeight > Screen.height)
        {
            topY = -((widthHeight - Screen.height) / 2f);
        }
        else if (widthHeight < Screen.height)
        {
            topY = (Screen.height - widthHeight) / 2f;
        }
        if (topY > 0)
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
        }

        if (topY < 0)
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, widthHeight), splashBg);
        }
        else
        {
            GUI.DrawTexture(new Rect(0f, topY, Screen.width, widthHeight), splashBg);
        }

        // Rows start at 21% of the height below the image top, or at a fixed 22% when the image is
        // anchored to the top.
        float width = Screen.width * 0.5f;
        float x = Screen.width * 0.085f;
        float y = Screen.height * 0.21f + topY;
        if (topY < 0)
        {
            y = Screen.height * 0.22041f;
        }

        // Row gap is a quarter of a button height, or an eighth on screens under 430 pixels: 480
        // pixels gives 25/4 = 6.25.
        float paddingY = standardButtonHeight/4f;
        // Bullets are at least 32 pixels and text starts one and a half bullets to the right; on
        // 480 pixels a row advances 32 + 6.25 = 38.25.
        float bulletSize = Mathf.Max(32f, Screen.height * 0.04f);
        float textPadding = bulletSize * 1.5f;
        if (Screen.height < 430)
        {
            paddingY = standardButtonHeight / 8f;
        }

        GUI.DrawTexture(new Rect(x, y, bulletSize, bulletSize), mainMenuBullet);
        Rect r = new Rect(x + textPadding, y, width, bulletSize);
        GUI.Label(Shadow(r), Text.Get("PLAY"), textFontBigLeftShadow);
        GUI.Label(r, Text.Get("PLAY"), textFontBigLeft);
        // The click area covers the bullet, the gap and the label width together.
        Rect clicker = new Rect(x, y, width + bulletSize + textPadding, bulletSize);
        if (Event.current.type == EventType.MouseUp && ButtonPushed(clicker))
        {
            // Starts play with the movement skip cleared; returning stops later rows from handling
            // the same click.
            SpaceShipControl.Current.ignoreNextMovement = 0f;
            currMenu = Menu.None;
            GameController.Current.StartGame(false, false);
            return;
        }

        // The intro entry appears only once "gameRuns" is above 0, and it starts the game with the
        // first StartGame argument set to true.
        if( PlayerPrefs.GetInt("gameRuns",0) > 0)
        {

            y += bulletSize + paddingY;
            GUI.DrawTexture(new Rect(x, y, bulletSize, bulletSize), mainMenuBullet);
            r = new Rect(x + textPadding, y, width, bulletSize);
            GUI.Label(Shadow(r), Text.Get("INTRO"), textFontBigLeftShadow);
            GUI.Label(r, Text.Get("INTRO"), textFontBigLeft);
            clicker = new Rect(x, y, width + bulletSize + textPadding, bulletSize);
            if (Event.current.type == EventType.MouseUp && ButtonPushed(clicker))
            {
                currMenu = Menu.None;
                GameController.Current.StartGame(true, false);
                return;
            }
        }

        y += bulletSize + paddingY;
        GUI.DrawTexture(new Rect(x, y, bulletSize, bulletSize), mainMenuBullet);
        r = new Rect(x + textPadding, y, width, bulletSize);
        GUI.Label(Shadow(r), Text.Get("SETTINGS"), textFontBigLeftShadow);
        GUI.Label(r, Text.Get("SETTINGS"), textFontBigLeft);
        clicker = new Rect(x, y, width + bulletSize + textPadding, bulletSize);
        if (Event.current.type == EventType.MouseUp && ButtonPushed(clicker))
        {
            currMenu = Menu.SettingsFromSplashScreen;
            return;
        }


        y += bulletSize + paddingY;

        // The upgrade entry follows the same "backgroundColor" rule as the pause menu, and takes
        // up a row only when drawn.
        if (!PlayerPrefs.HasKey("backgroundColor") || PlayerPrefs.GetInt("backgroundColor", 0) == 0)
        {
            // showUpgrade is always true, so this inner test always passes.
            bool showUpgrade = true;
            if (showUpgrade)
            {
                GUI.DrawTexture(new Rect(x, y, bulletSize, bulletSize), mainMenuBullet);
                r = new Rect(x + textPadding, y, width, bulletSize);
                GUI.Label(Shadow(r), Text.Get("UPGRADE"), textFontBigLeftShadow);
                GUI.Label(r, Text.Get("UPGRADE"), textFontBigLeft);
                clicker = new Rect(x, y, width + bulletSize + textPadding, bulletSize);
                if (Event.current.type == EventType.MouseUp && ButtonPushed(clicker))
                {
                    currMenu = Menu.UpgradeFromMainMenu;
                    return;
                }
                y += bulletSize + paddingY;
            }
        }

        GUI.DrawTexture(new Rect(x, y, bulletSize, bulletSize), mainMenuBullet);
        r = new Rect(x + textPadding, y, width, bulletSize);
        GUI.Label(Shadow(r), Text.Get("INSTRUCTIONS"), textFontBigLeftShadow);
        GUI.Label(r, Text.Get("INSTRUCTIONS"), textFontBigLeft);
        clicker = new Rect(x, y, width + bulletSize + textPadding, bulletSize);
        // Instructions from the main menu start the demo with SemiStarted set, the main-menu page
        // series, and forced shooting.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(clicker))
        {
            currMenu = Menu.Instructions1;
            GameController.Current.SemiStarted = true;
            SpaceShipControl.Current.DemoMode = true;
            SpaceShipControl.Current.DemoOverrideShoot = true;
            demoMode = true;
            return;
        }

        y += bulletSize + paddingY;
        GUI.DrawTexture(new Rect(x, y, bulletSize, bulletSize), mainMenuBullet);
        r = new Rect(x + textPadding, y, width, bulletSize);
        GUI.Label(Shadow(r), Text.Get("CREDITS"), textFontBigLeftShadow);
        GUI.Label(r, Text.Get("CREDITS"), textFontBigLeft);
        clicker = new Rect(x, y, width + bulletSize + textPadding, bulletSize);
        if (Event.current.type == EventType.MouseUp && ButtonPushed(clicker))
        {
            currMenu = Menu.CreditsMainMenu;
            return;
        }

        y += bulletSize + paddingY;

        // Areas outside the list also start the game. The area above has height 0.19 * height +
        // topY, which is negative on screens where the image is anchored to the top, so there it
        // never matches.
        Rect aboveMenu = new Rect(0f, 0f, Screen.width, Screen.height * 0.19f + topY);
        Rect belowMenu = new Rect(0f, y, Screen.width, Screen.height - y);
        Rect right = new Rect(Screen.width * 0.75f, 0f, Screen.width * 0.25f, Screen.height);
        // Area clicks behave like PLAY, and only happen if no row above returned first.
        if (Event.current.type == EventType.MouseUp)
        {
            if (ButtonPushed(aboveMenu) || ButtonPushed(belowMenu) || ButtonPushed(right))
            {
                SpaceShipControl.Current.ignoreNextMovement = 0f;
                currMenu = Menu.None;
                GameController.Current.StartGame(false, false);
            }
        } 
    }

    /// <summary>
    /// Thanks the player after a purchase; its one button closes the preview and starts the pause
    /// fade-out, which resumes play.
    /// </summary>
    private void RenderThanksForBuyingMenu()
    {

        float x;
        float y;

        float width = Screen.width * 0.7f;
        float height = Screen.height * 0.45f;
        float btnX;
        float btnY;
        float btnWidth;

        y = (Screen.height / 2f) - (height / 2f);
        x = (Screen.width / 2f) - (width / 2f);
        GUI.DrawTexture(new Rect(x, y, width, height), pauseMenuHalfHeightBg);

        float padding = Screen.width * 0.06f;
        Rect r = new Rect(x + padding, y + padding * 1.25f, width - padding * 2, height * 0.66f);
        GUI.Label(Shadow(r), Text.Get("THANKS_FOR_BUYING"), textFontNormalLeftShadow);
        GUI.Label(r, Text.Get("THANKS_FOR_BUYING"), textFontNormalLeft);


        btnWidth = width - padding * 2.0f;

        btnX = x + padding;
        btnY = y + height * 0.66f + padding;

        Rect btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("YIPPIE"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("YIPPIE"), textFontNormalCentered);
        // EndPreview runs together with the fade, since this screen may have been reached from a
        // preview.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            fadeOutPauseMenu = true;
            currPauseFadeInOut = 0f;
            EndPreview();
        }
    }

    /// <summary>
    /// Tells the player progression is blocked and offers the ship upgrade purchase. NO starts the
    /// pause fade-out and resumes play.
    /// </summary>
    private void RenderUpgradeBczMenu()
    {

        float x;
        float y;

        float width = Screen.width * 0.7f;
        float height = Screen.height * 0.45f;
        float btnX;
        float btnY;
        float btnWidth = Screen.width * 0.5f;

        y = (Screen.height / 2f) - (height / 2f);
        x = (Screen.width / 2f) - (width / 2f);
        GUI.DrawTexture(new Rect(x, y, width, height), pauseMenuHalfHeightBg);

        float padding = Screen.width * 0.06f;

        // The primary variant shows PROGRESSION_BLOCKED_1 and the secondary variant
        // PROGRESSION_BLOCKED_2.
        if (currMenu == Menu.UpgradeBczPrimary)
        {
            Rect r = new Rect(x + padding, y + padding, width - padding * 2, height * 0.66f);
            GUI.Label(Shadow(r), Text.Get("PROGRESSION_BLOCKED_1"), textFontNormalLeftShadow);
            GUI.Label(r, Text.Get("PROGRESSION_BLOCKED_1"), textFontNormalLeft);
        }
        else
        {
            Rect r = new Rect(x + padding, y + padding, width - padding * 2, height * 0.66f);
            GUI.Label(Shadow(r), Text.Get("PROGRESSION_BLOCKED_2"), textFontNormalLeftShadow);
            GUI.Label(r, Text.Get("PROGRESSION_BLOCKED_2"), textFontNormalLeft);
        }

        btnX = x + padding*1.2f;
        btnY = y + height * 0.66f + padding;
        btnWidth = btnWidth / 2f;
        Rect btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("UH_YES"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("UH_YES"), textFontNormalCentered);
        // UH_YES starts the RotorUpgrade purchase and stays on this screen.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            AndroidBuying.PurchaseItem(PreviewObject.RotorUpgrade);
        }

        btnX = x + width - btnWidth - padding * 1.2f;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("NO"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("NO"), textFontNormalCentered);
        // NO leaves only through the fade-out, so it needs Paused to be true for the fade to run.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            fadeOutPauseMenu = true;
            currPauseFadeInOut = 0f;
        }
    }

    /// <summary>
    /// Explains the ship upgrade and offers UPGRADE_NOW and BACK. From the main menu it is centred
    /// on its own; from the pause menu it sits low, below the preview model.
    /// </summary>
    private void RenderUpgradeMenu()
    {
        float width = Screen.width * 0.75f;
        if (Screen.width <= 250)
        {
            width = Screen.width;
        }
        float height = Screen.height * 0.77f;

        float x = (Screen.width - width) / 2f;
        float y;
        float btnX = Screen.width * 0.25f;
        float btnY;
        float halfWidth = Screen.width * 0.5f;
        // Gap between the two buttons: a third of a button height, or a sixth on screens up to 250
        // pixels wide.
        float padding = standardButtonHeight / 3;
        if (Screen.width <= 250)
        {
            padding = standardButtonHeight / 6;
        }

        // Same panel height as the preview screen, about 59% of the screen height.
        height /= (13f / 10f);

        y = Screen.height * 0.4f;
        // From the main menu there is no preview model, so the panel is centred vertically.
        if (currMenu == Menu.UpgradeFromMainMenu)
        {
            y = (Screen.height - height) / 2f;
        }

        GUI.DrawTexture(new Rect(x, y, width, height), pauseMenuHalfHeightBg);

        float allPadding = Screen.width * 0.06f;

        string instructions = Text.Get("UPGRADE_NOW_ELABORATION");
        Rect r = new Rect(x + allPadding, y + allPadding, width - allPadding * 2, height * 0.66f);
        GUI.Label(Shadow(r), instructions, textFontNormalLeftShadow);
        GUI.Label(r, instructions, textFontNormalLeft);

        btnY = y + height - allPadding - standardButtonHeight;
        Rect btnRect = new Rect(btnX, btnY, halfWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("BACK"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("BACK"), textFontNormalCentered);
        // BACK to the pause menu also closes the preview that the pause menu's upgrade button
        // opened.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            if (currMenu == Menu.UpgradeFromMainMenu)
            {
                currMenu = Menu.SplashScreen;
            }
            else
            {
                currMenu = Menu.Pause;
                EndPreview();
            }
        }

        // UPGRADE_NOW sits directly above BACK, one button height plus the gap.
        btnY -= standardButtonHeight + padding;
        btnRect = new Rect(btnX, btnY, halfWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("UPGRADE_NOW"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("UPGRADE_NOW"), textFontNormalCentered);
        // Starts the RotorUpgrade purchase and leaves the screen as it is.
        if (Event.current.type == EventType.MouseUp && ButtonPushed(btnRect))
        {
            AndroidBuying.PurchaseItem(PreviewObject.RotorUpgrade);
        }

    }

	/// <summary>
	/// First page of secondary weapons, numbers 1 to 5. Each row shows a status icon and opens that
	/// weapon's preview; NEXT_GT goes to page two and BACK to the pause menu.
	/// </summary>
	private void RenderWeapons1Menu () {

        float menuWidth = Screen.width * 0.7f;
        if (Screen.width <= 250)
        {
            menuWidth = Screen.width * 0.8f;
        }
        float menuX = Mathf.Round((Screen.width / 2f) - (menuWidth / 2f));
        float menuY = Screen.height * 0.078f;
        float menuHeight = Screen.height * 0.76575345f;
        if (Screen.width <= 250)
        {
            menuHeight = Screen.height * 0.85f;
        }
        
        float btnY = Screen.height * 0.225f;
        float btnWidth = Screen.width * 0.5f;
        if (Screen.width <= 250)
        {
            btnWidth = Screen.width * 0.6f;
        }
        float btnX = Mathf.Round((Screen.width / 2f) - (btnWidth / 2f));

        // Icon inset and size are fractions of screen height, and each icon is centred vertically
        // in its button.
        float smallBtnX = Screen.height * 0.015f;

        float spacingY = Screen.height * 0.03f;

        float smallIconWidth = Screen.height * 0.0273973f;

        GUI.DrawTexture(new Rect(menuX, menuY, menuWidth, menuHeight), pauseMenuBg);
        //Weapons menu
        Rect btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_MISSILE"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_MISSILE"), textFontNormalCentered);
        // The basic missile is either in use or shown as available; it never shows the activating
        // or not-reached icons.
        if (SpaceShipControl.Current.GetWeaponInUse() == 1)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorMissile);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_DOUBLEMISSILE"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_DOUBLEMISSILE"), textFontNormalCentered);
        // Icon priority for each later weapon: in use, then next in line (activating), then
        // available but inactive, then not yet reached.
        if (SpaceShipControl.Current.GetWeaponInUse() == 2)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 2)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorDoubleMissile) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorDoubleMissile);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_TRACKINGMISSILE"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_TRACKINGMISSILE"), textFontNormalCentered);
        if (SpaceShipControl.Current.GetWeaponInUse() == 3)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 3)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorTrackingMissile) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorTrackingMissile);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_PLASMARING"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_PLASMARING"), textFontNormalCentered);
        if (SpaceShipControl.Current.GetWeaponInUse() == 4)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 4)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorFireRing) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorFireRing);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_SCATTERDRONE"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_SCATTERDRONE"), textFontNormalCentered);
        if (SpaceShipControl.Current.GetWeaponInUse() == 5)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 5)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorShatterDrone) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorShatterDrone);
        }

        // NEXT_GT only switches the page and does not start a preview.
        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("NEXT_GT"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("NEXT_GT"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            currMenu = Menu.Weapons2;
        }

        // BACK gets an extra spacing above it and returns to the pause menu.
        btnY += standardButtonHeight + spacingY + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("BACK"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("BACK"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            currMenu = Menu.Pause;
        }
    }

    /// <summary>
    /// Second page of secondary weapons, numbers 6 to 10, built exactly like the first page with
    /// the same icon priority. BACK_LT returns to page one and BACK to the pause menu.
    /// </summary>
    private void RenderWeapons2Menu()
    {
        float menuWidth = Screen.width * 0.7f;
        if (Screen.width <= 250)
        {
            menuWidth = Screen.width * 0.8f;
        }
        float menuX = Mathf.Round((Screen.width / 2f) - (menuWidth / 2f));
        float menuY = Screen.height * 0.078f;
        float menuHeight = Screen.height * 0.76575345f;
        if (Screen.width <= 250)
        {
            menuHeight = Screen.height * 0.85f;
        }
        float btnY = Screen.height * 0.225f;
        float btnWidth = Screen.width * 0.5f;
        if (Screen.width <= 250)
        {
            btnWidth = Screen.width * 0.6f;
        }
        float btnX = Mathf.Round((Screen.width / 2f) - (btnWidth / 2f));

        float smallBtnX = Screen.height * 0.015f;

        float spacingY = Screen.height * 0.03f;

        float smallIconWidth = Screen.height * 0.0273973f;

        GUI.DrawTexture(new Rect(menuX, menuY, menuWidth, menuHeight), pauseMenuBg);
        //Weapons menu
        Rect btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_FLAMETHROWER"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_FLAMETHROWER"), textFontNormalCentered);
        // Weapon numbers 6 to 10 match the rule in RenderPreviewMenu that sends values of 6 and
        // above back to this page.
        if (SpaceShipControl.Current.GetWeaponInUse() == 6)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 6)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorFlameThrower) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorFlameThrower);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_PLASMATORPEDO"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_PLASMATORPEDO"), textFontNormalCentered);
        if (SpaceShipControl.Current.GetWeaponInUse() == 7)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 7)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorPlasmaTorpedo) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorPlasmaTorpedo);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_IONLASER"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_IONLASER"), textFontNormalCentered);
        if (SpaceShipControl.Current.GetWeaponInUse() == 8)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 8)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorIonLaser) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorIonLaser);
        }

        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_MORNINGSTAR"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_MORNINGSTAR"), textFontNormalCentered);
        if (SpaceShipControl.Current.GetWeaponInUse() == 9)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 9)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorMorningStar) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorMorningStar);
        }


        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("MENU_NUCLEARMISSILE"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("MENU_NUCLEARMISSILE"), textFontNormalCentered);
        if (SpaceShipControl.Current.GetWeaponInUse() == 10)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActive);
        }
        else if (SpaceShipControl.Current.GetNextSecondaryWeaponInLine() == 10)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponActivating);
        }
        else if (SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorNuclearMissile) == SecondaryWeaponStatus.InActiveButAvailable)
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponAvailable);
        }
        else
        {
            GUI.DrawTexture(new Rect(btnX + smallBtnX, btnY + (standardButtonHeight / 2f - smallIconWidth / 2f), smallIconWidth, smallIconWidth), rotorWeaponNotReached);
        }
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            StartPreview(PreviewObject.RotorNuclearMissile);
        }

        // BACK_LT returns to the first page rather than closing the list.
        btnY += standardButtonHeight + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("BACK_LT"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("BACK_LT"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            currMenu = Menu.Weapons1;
        }

        // As on page one, BACK has an extra spacing above it and returns to the pause menu.
        btnY += standardButtonHeight + spacingY + spacingY;
        btnRect = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
        GUI.DrawTexture(btnRect, pauseMenuButtonBg);
        GUI.Label(Shadow(btnRect), Text.Get("BACK"), textFontNormalCenteredShadow);
        GUI.Label(btnRect, Text.Get("BACK"), textFontNormalCentered);
        if ((Event.current.type == EventType.MouseUp) && ButtonPushed(btnRect))
        {
            currMenu = Menu.Pause;
        }
    }
}
