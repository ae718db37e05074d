/*
 * Drives the main menu. Awake reads the saved high scores from PlayerPrefs and finds the
 * background music source by tag. Start then formats the timed best, restores the music and
 * effects toggles, and may sign in to the game service. It also submits both high scores to the
 * leaderboards and opens the new-high-score panel when the persistent dontDestroy object flags
 * one. The public methods are UI handlers: they switch panels, load game scenes, toggle audio with
 * persisted flags and offer rewarded videos for extra lives. Lives are kept in PlayerPrefs as
 * multiples of 777.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.AppLovin;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ControlMenu : MonoBehaviour
{
    public TextMeshProUGUI HighScore;
    public TextMeshProUGUI HighScoreDnamic;
    public TextMeshProUGUI HighScoReloj;
    public GameObject MenuOptions;
    public GameObject MainMenu;
    public GameObject panelHS;
    public GameObject musicON;
    public GameObject musicOFF;
    public GameObject fxON;
    public GameObject fxOFF;
    GameObject soundFondogm;
    public AudioSource soundFondo;
    public AudioSource congratnewHSfx;
    /// <summary>
    /// Best time for the timed mode, split by Start into minutes and seconds of 60.
    /// </summary>
    int hsReloj;
    int minutos;
    int segundos;
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays unset until this menu's Start runs.
    /// </summary>
    public static ControlMenu Instance;
    int vidas;
    public Text vidasTxt;
    public GameObject buttonVerVideos;
    public Text maxtexto;
    
    public TextMeshProUGUI newHighScoretxt;
    public TextMeshProUGUI newpuntajeHighScoretxt;

    public Animator notInternetLbImage;

    void Awake()
    {
        AppLovin.SetHasUserConsent(false); 
        AppLovin.SetIsAgeRestrictedUser(false);
        // Awake relies on an object tagged "audiodeFondo" existing, since its AudioSource is read
        // a few lines below.
        soundFondogm = GameObject.FindGameObjectWithTag("audiodeFondo");

        HighScore.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
        HighScoreDnamic.text = PlayerPrefs.GetInt("HighScoreDinamic", 0).ToString();
        hsReloj = PlayerPrefs.GetInt("HighScoReloj", 0);
        soundFondo = soundFondogm.GetComponent<AudioSource>();
        ElriVioAudioPlayer.LIAPInstace.LoadFxElriVioSounds();
    }


    void Start()
    {
        Instance = this;

        AppLovin.Initialize();


        updateVidas();
        showButtonVerVideosifLoaded();

        // Example: 125 gives minutos 2 and segundos 5, shown as "2:5" plus "s" with no zero
        // padding, while 45 shows as "45s".
        minutos = hsReloj / 60;
        segundos = hsReloj % 60;
        if (hsReloj < 60) {
            HighScoReloj.text = segundos.ToString() + "s";
        } else if (hsReloj >= 60) {
            HighScoReloj.text = minutos + ":" + segundos + "s";
        }

        // A stored 1 means on and the default of 1 makes music on at first launch; MusicOff writes
        // 2, and any value other than 1 counts as off.
        if (PlayerPrefs.GetInt("musiconoff", 1) == 1) {
            soundFondo.volume = 0.57f;
            MusicOn();
        } else {
            soundFondo.volume = 0f;
            MusicOff();
        }
        if (PlayerPrefs.GetInt("fxonoff", 1) == 1) {
            fxOn();
        } else {
            fxOff();
        }
        // Resets the pitch to normal each time the menu starts.
        Instance.soundFondo.pitch = 1f;

        // autosignin
        if (PlayerPrefs.GetInt("autoSignin", 2) == 1 ) {
            if (Application.internetReachability != NetworkReachability.NotReachable) {
                PlayGElriVio.PlayGLITInstance.SignIn();
            }
        }
        actualizarHsLeaderBoard();

        // The flag and the score text come from an object that outlives scene loads;
        // fueHighScoreReset clears the flag so the panel is not shown again.
        if (dontDestroy.Instance.fueHighScore) {
            newHighScoretxt.text = dontDestroy.Instance.cualHighScoreEs;
            newpuntajeHighScoretxt.text = dontDestroy.Instance.newpuntajeHS.ToString();
            showHighScoreUi();
        }
        else {
            showHighScoreUiOut();
        }
    }
    public void playJuego()
    {
        SceneManager.LoadScene("Game");
    }
    public void playJuegoDinamic()
    {
        SceneManager.LoadScene("GameDinamic");
    }

    public void salirOpt()
    {
        MenuOptions.SetActive(false);
        MainMenu.SetActive(true);
    }
    public void EntrarOpt()
    {
        MainMenu.SetActive(false);
        MenuOptions.SetActive(true);
    }

    public void showHighScoreUi() {
        MainMenu.SetActive(false);
        panelHS.SetActive(true);
    }
    public void showHighScoreUiOut() {
        panelHS.SetActive(false);
        MainMenu.SetActive(true);
    }
    public void fueHighScoreReset() {
        dontDestroy.Instance.fueHighScore = false;
    }
    public void MusicOn() {
        soundFondo.volume = 0.57f;
        PlayerPrefs.SetInt("musiconoff", 1);
        musicON.SetActive(true);
        musicOFF.SetActive(false);

    }
    public void MusicOff() {
        soundFondo.volume = 0;
        PlayerPrefs.SetInt("musiconoff", 2);
        musicON.SetActive(false);
        musicOFF.SetActive(true);
    }
    public void fxOn() {
        ElriVioAudioPlayer.LIAPInstace.volbup1 = 0.33f;
        ElriVioAudioPlayer.LIAPInstace.volbup2 = 0.33f;
        ElriVioAudioPlayer.LIAPInstace.volbup3 = 0.55f;
        congratnewHSfx.volume = 0.4f;
        PlayerPrefs.SetInt("fxonoff", 1);
        fxON.SetActive(true);
        fxOFF.SetActive(false);
    }
    public void fxOff() {
        ElriVioAudioPlayer.LIAPInstace.volbup1 = 0;
        ElriVioAudioPlayer.LIAPInstace.volbup2 = 0;
        ElriVioAudioPlayer.LIAPInstace.volbup3 = 0;
        congratnewHSfx.volume = 0;
        PlayerPrefs.SetInt("fxonoff", 2);
        fxON.SetActive(false);
        fxOFF.SetActive(true);
    }

    /// <summary>
    /// The in-game flag is cleared before showing the ad; if no video is loaded, only the max label
    /// is hidden.
    /// </summary>
    public void masVidass(){
        maxtexto.enabled = false;
        elriVioGAds.Instance.isInGame = false;
        if (elriVioGAds.Instance.rewardBasedVideoAds.IsLoaded())
        {
            elriVioGAds.Instance.rewardBasedVideoAds.Show();
        }
    }
    public void updateVidas() {
        // Integer division turns the stored total into a count: 1554 gives 2, and 1600 also gives
        // 2.
        vidas = PlayerPrefs.GetInt("vidas") / 777;
        vidasTxt.text = vidas.ToString();
    }

    public void requestBanners()
    {
        elriVioGBannerAds.Instance.RequestBAd();
    }

    public void showButtonVerVideosifLoaded() {
        // 2331 is 3 × 777, so the button is offered only while fewer than three lives are stored.
        if (PlayerPrefs.GetInt("vidas") < 2331) // nunca mas de 3 vidas
        {
            if (elriVioGAds.Instance.rewardBasedVideoAds.IsLoaded())
            {
                maxtexto.enabled = false;
                buttonVerVideos.SetActive(true);
            }
            else
            {
                buttonVerVideos.SetActive(false);
                // Grey "no ads" label replaces the button when no rewarded video is loaded.
                maxtexto.color = new Color32(184, 184, 184, 255);
                maxtexto.fontSize = 64;
                maxtexto.text = "no\nads";
                maxtexto.enabled = true;
            }
        } else
        {
            buttonVerVideos.SetActive(false);
            // Yellow "Max!" label replaces the button once the lives cap is reached.
            maxtexto.color = new Color32(253, 255, 120, 255);
            maxtexto.text = "Max!";
            maxtexto.enabled = true;
        }
    }

    //----Leaderboards Functions----//

    public void EvaluadorInternet() {
        // Offline, plays a fade animation as feedback instead of opening the leaderboard UI.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            notInternetLbImage.Play("desvanecerNoInternet");
        }
        else {
            PlayGElriVio.PlayGLITInstance.ShowLeaderboardsUIMethod();
        }
    }

    public void actualizarHsLeaderBoard() {
        // Both stored bests are submitted on every menu start, and a missing key is sent as 0.
        PlayGElriVio.AddScoreToLeaderboard(ElrivioGPGSIds.leaderboard_kings_and_queens_of_elrivio_normal, PlayerPrefs.GetInt("HighScore"));
        PlayGElriVio.AddScoreToLeaderboard(ElrivioGPGSIds.leaderboard_kings_and_queens_of_elrivio_dinamic, PlayerPrefs.GetInt("HighScoreDinamic"));
    }

}
