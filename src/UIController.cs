/*
 * Drives the in-game UI: button presses become posted events, and game-over and coin events update
 * the screen. Start registers the listeners, shows a banner and requests two interstitials keyed
 * "back_to_menu" and "game_over"; the load handler records which are ready. When the matching ad
 * is ready, Escape or game over shows it and the dismiss or error handler finishes the action;
 * otherwise the action runs at once. A rewarded video from the game-over screen revives the
 * player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Observer;
using CreativeSpore.SuperTilemapEditor;
using SDK.Api;

public class UIController : MonoBehaviour {
    private static UIController _instance;

    public List<GameObject> listHeart;
    public GameObject objGameOver;
    public GameObject btnMove;

    public RawImage _rawScreenshot;

    public Text _txtCoin;

    public CameraFilterPack_Blend2Camera_Luminosity _camFilter;

    private int _coin;

    BannerAdControl bannerAdControl;
    InterstitialAdControl interAdControl;

    /// <summary>
    /// Each flag is set once its interstitial reports loaded and is never cleared in this class.
    /// </summary>
    private bool isLoadedBackToMenu = false;
    private bool isLoadedGameOver = false;

    public static UIController Instance {
        get {
            return _instance;
        }
    }

    private void Start() {
        // Only the first instance to run Start becomes the shared one; Instance returns null until
        // then.
        if (_instance == null) {
            _instance = this;
        }
        this.RegisterListener(EventID.OnGameOver, (sender, param) => ShowGameOver());
        this.RegisterListener(EventID.OnAddCoin, (sender, param) => AddCoin());
        
        // inter ads
        bannerAdControl = new BannerAdControl();
        bannerAdControl.showBanner (1);

        interAdControl = new InterstitialAdControl ();
        interAdControl.setAdListener ();
        interAdControl.AdLoaded += HandleAdLoaded;
        interAdControl.AdError += HandleAdError;
        interAdControl.AdDismissed += HandleAdDismissed;
        interAdControl.loadAds ("back_to_menu");
        interAdControl.loadAds ("game_over");
    }


    public void HandleAdLoaded (object sender, AdListenerEventAgr args)
    {
        if (args.param == "back_to_menu") {
            isLoadedBackToMenu = true;
        } else if(args.param == "game_over") {
            isLoadedGameOver = true;
        }
    }
    
    public void HandleAdError (object sender, AdListenerEventAgr args)
    {
        // An error acts only when that ad had already reported loaded; an error before loading
        // does nothing here, leaving Update and ShowGameOver on their direct path.
        if (args.param == "back_to_menu" && isLoadedBackToMenu) {
            bannerAdControl.hideBanner();
            Application.LoadLevel ("StartGame");
        } else if(args.param == "game_over" && isLoadedGameOver) {
            StartCoroutine(SnapShot());
        }
    }
    
    public void HandleAdDismissed (object sender, AdListenerEventAgr args)
    {
        if (args.param == "back_to_menu") {
            bannerAdControl.hideBanner();
            Application.LoadLevel ("StartGame");
        } else if(args.param == "game_over") {
            StartCoroutine (SnapShot ());
        }
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // With the ad shown, the menu load happens later in HandleAdDismissed or HandleAdError
            // instead of here.
            if(isLoadedBackToMenu) {
                interAdControl.showAds("back_to_menu");
            } else {
                bannerAdControl.hideBanner();
                Application.LoadLevel("StartGame");
            }
        }
    }

    public void CalcuHeart(int heart) {
        // The index is clamped into the list, so with three hearts a value of 5 hides heart 2 and
        // -1 hides heart 0.
        int heart_Clamb = Mathf.Clamp(heart, 0, listHeart.Count - 1);
        listHeart[heart_Clamb].SetActive(false);
    }

    private void ShowGameOver () {
        // With the ad shown, the snapshot runs from the dismiss or error handler once the ad
        // closes.
        if (isLoadedGameOver) {
            interAdControl.showAds("game_over");
        } else {
            StartCoroutine (SnapShot ());
        }
    }

    private IEnumerator SnapShot () {
        btnMove.SetActive (false);
        _camFilter.enabled = true;
        // Waiting for the end of the frame lets the filtered frame finish rendering so ReadPixels
        // copies it; the move button was hidden first so it stays out of the picture.
        yield return new WaitForEndOfFrame ();
        // A new texture is made on every game over and the one it replaces is destroyed.
        Texture2D tex = new Texture2D (Screen.width, Screen.height);
        tex.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
        // Apply pushes the read pixels to the texture so the RawImage shows them.
        tex.Apply ();
        Destroy (_rawScreenshot.texture);
        _rawScreenshot.texture = tex;
        objGameOver.SetActive (true);
        _camFilter.enabled = false;
    }

    public void OnMoveLeft() {
        this.PostEvent (EventID.OnMoveLeft);
    }

    public void OnMoveRight() {
        this.PostEvent (EventID.OnMoveRight);
    }

    public void OnJump() {
        this.PostEvent (EventID.OnMoveUp);
    }

    public void Normal() {
        this.PostEvent (EventID.OnNormal);
    }

    private void AddCoin() {
        // Each OnAddCoin adds 10, so after three events the label reads "30".
        _coin += 10;
        _txtCoin.text = string.Empty + _coin;
    }

    public void Replay() {
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void BackToMenu() {
        Application.LoadLevel("StartGame");
    }

    public void ShowAds25s() {
        // When ads are unsupported or none is ready, nothing happens and the game-over screen
        // stays up.
        if (Advertisement.isSupported) {
            if (Advertisement.IsReady()) {
                ShowOptions options = new ShowOptions();
                options.resultCallback = HandleShowResult;
                //if "video" is the zone of reward type video
                Advertisement.Show("video", options);

            }
        }

    }

    void HandleShowResult(ShowResult result) {
        switch (result) {
            // Finished, skipped and failed views all revive the player the same way, and only the
            // first heart is turned back on.
            case ShowResult.Finished:
            case ShowResult.Skipped:
            case ShowResult.Failed:
                this.PostEvent(EventID.OnRespawn);

                listHeart[0].SetActive(true);
                objGameOver.SetActive(false);
                btnMove.SetActive(true);
                break;



        }

    }

}
