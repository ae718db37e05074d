/*
 * Runs a colour-sequence memory round. ObjSele appends a random colour code to patron and starts
 * cuerpoDJuego, which flashes each stored panel and then hands control to the player. Each colour
 * button sets entrada and calls evaluador, which checks the press against patron[controlEvaluar].
 * A completed sequence either starts a timed Bonus or, through partidaEvaluator, adds the next
 * step; a wrong press opens the continue/quit menu. Update runs the clock and the draining
 * multiplier bar that controladorLevel reads when scoring, and all these coroutines share control,
 * controlEvaluar, buenosClicks and esBonus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class BehaviorMDinamic : MonoBehaviour
{
    /// <summary>
    /// Set in Start; congratstxtDinc reads buenosClicks and controlPatronBueno through it.
    /// </summary>
    public static BehaviorMDinamic BehaviorMDinamicInstance;
    private int seleccionado;
    /// <summary>
    /// Number of steps currently in patron, and also the index ObjSele writes next.
    /// </summary>
    public int control;
    /// <summary>
    /// Code of the last press: 1 to 5 for a colour, or 7 for any press during a bonus, which never
    /// matches a stored colour.
    /// </summary>
    private int entrada;
    /// <summary>
    /// Index of the step the player must press next; once it equals control, the whole sequence has
    /// been entered.
    /// </summary>
    private int controlEvaluar;
    /// <summary>
    /// Animator of the panel that reproducirAnim flashed last; continuar reuses it.
    /// </summary>
    private Animator animacion;
    public Animator botonesAnim;

    /// <summary>
    /// Shake animations; evaluador plays one of them at random on each bonus press.
    /// </summary>
    string[] animbotoneselc = { "tiembla", "tiembla1", "tiembla2", "tiembla4" };

    /// <summary>
    /// Colour codes 1 to 5 in play order; only entries below control are read.
    /// </summary>
    private int[] patron = new int[100];
    private GameObject PanelSel;
    /// <summary>
    /// Tag of the panel to flash; cuerpoDJuego sets it before each reproducirAnim call.
    /// </summary>
    string panelBrilla = "nombreDelPanelActivo";

    public int contadorPuntaje;
    public Text puntaje;
    public TextMeshProUGUI reloj;

    /// <summary>
    /// The "freno" object. It is switched on after a failure, at the end of a sequence, on continue
    /// and after a bonus, and switched off only when a replay finishes.
    /// </summary>
    GameObject pared;

    public GameObject botonQuinto;

    public Button bpausaUI;
    public GameObject Ffalsa, menuPausaUI;
    bool isPause;

    public GameObject decideMenuUI;
    public GameObject continuaButton;
    public GameObject continuaButton2;
    /// <summary>
    /// True while the failure menu is up; it stops both the clock and the multiplier drain.
    /// </summary>
    bool decide;

    /// <summary>
    /// Seconds played, counted only while the player may press.
    /// </summary>
    float tiempo;
    int tiempoSimple;

    int minutos;
    int segundos;

    /// <summary>
    /// Loop counter of cuerpoDJuego, kept as a field.
    /// </summary>
    int n;

    public Image levelBar;
    public TextMeshProUGUI levelBarText;
    public TextMeshProUGUI Xpuntos;

    public GameObject noTocleanGo;
    /// <summary>
    /// Correct presses that drive the bonus thresholds and the slider; continuar takes back the
    /// presses of a failed round.
    /// </summary>
    public int buenosClicks;
    /// <summary>
    /// Correct presses that are never reduced; compared with tocaVidas to offer the heart button.
    /// </summary>
    int buenosClicksGral;
    /// <summary>
    /// Correct presses in the current round, cleared when a replay ends or a sequence is completed.
    /// </summary>
    int controlbuenosClicks;

    public Image xBar;
    /// <summary>
    /// Multiplier meter in which each 100 is one level, so 0–100 is X1 and 500–600 is X6. It gains
    /// 18 per correct press and loses 17 per second.
    /// </summary>
    float xBarFill;

    private bool esBonus;
    /// <summary>
    /// True until the bonus that starts at 210–229 correct presses; the bonuses after it drain
    /// levelBar more slowly.
    /// </summary>
    bool bonus1 = true;
    float tiempoEnBonus = 4;
    public bool controlPatronBueno;
    public GameObject panelBonusUI;
    public AudioSource fxErrord;

    GameObject slidergm;
    Slider sliderr;
    /// <summary>
    /// Score window inside which ObjSele restarts the pattern; both bounds move up 500 each time
    /// that happens.
    /// </summary>
    int minLimpiar = 500;
    int maxLimpiar = 1000;
    int contadorBonus;
    public Text txtBonus;
    int bonustextint = 1;

    /// <summary>
    /// Correct-press count at which the next bonus after the third can begin; sumadorBonus is the
    /// gap added each time, and it grows by 20 per bonus.
    /// </summary>
    int controlBonus = 210;
    int sumadorBonus = 140;

    /// <summary>
    /// Value of buenosClicksGral at which the heart button appears. The gap sumadorVidas grows by 5
    /// each time, giving 75, 195, 320, 450.
    /// </summary>
    int tocaVidas = 75;
    int sumadorVidas = 120;

    /// <summary>
    /// Presses made during the current bonus; each one has already been added to contadorPuntaje.
    /// </summary>
    int bonusPoint;
    public int ContadorPantallaBonus;

    Text bonusPointTxt;
    public Text noToCleanTxt;
    public Animator errorBGIma;

    bool isPlaying;

    public GameObject menuButton;

    public int rsToads;

    private void Awake()
    {
        rsToads = PlayerPrefs.GetInt("rSToAd");

        // These objects are looked up by name and tag, so the scene must contain them before Start
        // uses pared, sliderr and bonusPointTxt.
        pared = GameObject.Find("freno");
        slidergm = GameObject.Find("SliderUI");
        sliderr = GameObject.Find("SliderUI").GetComponent<Slider>();
        bonusPointTxt = GameObject.FindGameObjectWithTag("BonusPTxt").GetComponent<Text>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // ObjSele runs right away, so the first one-step sequence starts playing as soon as the
        // scene starts.
        BehaviorMDinamicInstance = this;
        ObjSele();
        puntaje.text = "0";
        Xpuntos.text = "X1";
        bonusPointTxt.enabled = false;

        // The error sound is enabled only when the "fxonoff" preference is 1.
        if (PlayerPrefs.GetInt("fxonoff") == 1)
        {
            fxErrord.enabled = true;
        }
        else
        {
            fxErrord.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isPlaying)
        {
            // The clock stops during replays (isPlaying is false), while the failure menu is up,
            // during bonuses and while paused.
            if (!decide && !esBonus && !isPause)
            {
                tiempo += 1 * Time.deltaTime;
            }
        }



        // For example, tiempo 65.4 rounds to 65, giving minutos 1 and segundos 5 and the label
        // "1:5s"; below 60 only the seconds show.
        tiempoSimple = Mathf.RoundToInt(tiempo);

        minutos = tiempoSimple / 60;
        segundos = tiempoSimple % 60;

        if (tiempoSimple < 60)
        {
            reloj.text = segundos.ToString() + "s";
        }
        else if (tiempoSimple >= 60)
        {
            reloj.text = minutos + ":" + segundos + "s";
        }

        // The drain does not check esBonus, so the multiplier keeps falling during a bonus.
        if (xBarFill > 0 && !decide && !isPause)
        {
            xBarFill -= 17 * Time.deltaTime;
        }

        // The bar shows only the part of xBarFill inside its current hundred: a value of 254 gives
        // fillAmount 0.54 and the label "X3".
        if (xBarFill <= 100)
        {
            xBar.fillAmount = xBarFill / 100;
            Xpuntos.text = "X1";
        }
        else if (xBarFill > 100 && xBarFill < 200)
        {
            xBar.fillAmount = xBarFill / 100 - 1;
            Xpuntos.text = "X2";
        }
        else if (xBarFill > 200 && xBarFill < 300)
        {
            xBar.fillAmount = xBarFill / 100 - 2;
            Xpuntos.text = "X3";

        }
        else if (xBarFill > 300 && xBarFill < 400)
        {
            xBar.fillAmount = xBarFill / 100 - 3;
            Xpuntos.text = "X4";

        }
        else if (xBarFill > 400 && xBarFill < 500)
        {
            xBar.fillAmount = xBarFill / 100 - 4;
            Xpuntos.text = "X5";

        }
        else if (xBarFill > 500 && xBarFill < 600)
        {
            xBar.fillAmount = xBarFill / 100 - 5;
            Xpuntos.text = "X6";

        }
    }

    /// <summary>
    /// During a bonus every colour button sends 7, so any press counts as a bonus point; the other
    /// four buttons follow the same rule with codes 2 to 5.
    /// </summary>
    public void SVerde()
    {
        if (!esBonus)
        {
            entrada = 1;
        }
        else
        {
            entrada = 7;
        }
        evaluador();
    }

    public void SAzul()
    {
        if (!esBonus)
        {
            entrada = 2;
        }
        else
        {
            entrada = 7;
        }
        evaluador();
    }
    public void SRojo()
    {
        if (!esBonus)
        {
            entrada = 3;
        }
        else
        {
            entrada = 7;
        }
        evaluador();
    }

    public void SAmarillo()
    {
        if (!esBonus)
        {
            entrada = 4;
        }
        else
        {
            entrada = 7;
        }
        evaluador();
    }

    public void SMorado()
    {
        if (!esBonus)
        {
            entrada = 5;
        }
        else
        {
            entrada = 7;
        }
        evaluador();
    }






    /// <summary>
    /// Below 500 points only codes 1 to 4 are drawn, because Random.Range excludes its upper bound.
    /// From 500 on, code 5 is added, and limpiador may first restart the pattern.
    /// </summary>
    private void ObjSele()
    {

        if (contadorPuntaje < 500)
        {
            seleccionado = UnityEngine.Random.Range(1, 5);
        }
        else if (contadorPuntaje >= 500)
        {
            limpiador();
            seleccionado = UnityEngine.Random.Range(1, 6);

        }

        // Appends the new step, then resets controlEvaluar so the player starts again from the
        // first step.
        patron[control] = seleccionado;
        control += 1;
        controlEvaluar = 0;

        StartCoroutine(cuerpoDJuego());
    }

    IEnumerator cuerpoDJuego()
    {
        isPlaying = false;

        // Runs control+1 passes: one flash per stored step and a final pass that unlocks input.
        // With control 3, three panels flash 0.5 s apart and input opens on the fourth pass, 1.5 s
        // after the start.
        for (n = 0; n <= control; n++)
        {
            if (n < control)
            {
                if (patron[n] == 1)
                {
                    panelBrilla = "bVerde";
                    reproducirAnim();

                }
                else
                {
                    if (patron[n] == 2)
                    {
                        panelBrilla = "bAzul";
                        reproducirAnim();


                    }
                    else
                    {
                        if (patron[n] == 3)
                        {
                            panelBrilla = "bRojo";
                            reproducirAnim();


                        }
                        else
                        {
                            if (patron[n] == 4)
                            {
                                panelBrilla = "bAmarillo";
                                reproducirAnim();


                            }
                            else
                            {
                                if (patron[n] == 5)
                                {
                                    panelBrilla = "bMorado";
                                    reproducirAnim();


                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (n == control)
                {
                    // Hides pared, clears the round's press count and restarts the clock.
                    pared.SetActive(false);
                    controlbuenosClicks = 0;
                    isPlaying = true;

                }
            }
            yield return new WaitForSecondsRealtime(0.5f);

            // Pausing holds the replay between flashes; the 0.5 s wait runs in real time.
            while (isPause)
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Handles three outcomes: a correct press, a wrong press outside a bonus, or any press during
    /// a bonus.
    /// </summary>
    private void evaluador()
    {
        // controladorLevel advances controlEvaluar, so after the last correct step controlEvaluar
        // equals control.
        if (entrada == patron[controlEvaluar])
        {
            controlPatronBueno = false;
            buenosClicks += 1;
            buenosClicksGral += 1;
            controlbuenosClicks += 1;
            controladorLevel();
            congratstxtDinc.congratstxtDincInstance.CongratulationssText();

            // controladorLevel has already scored this press with the old fill, so the +18 only
            // counts from the next press. Because it adds only while the meter is below 600, the
            // meter tops out at 617.
            if (xBarFill < 600)
            {
                xBarFill += 18;
            }

            // The sequence is complete; choose between a bonus and the next step.
            if (control == controlEvaluar)
            {
                controlPatronBueno = true;
                controlbuenosClicks = 0;


                // The first two bonuses start when a sequence ends with buenosClicks at exactly 55
                // or 120; the third starts anywhere in 210–229. sliderr then spans from this count
                // to the next threshold.
                if (((buenosClicks == 55 || buenosClicks == 120) || ((buenosClicks >= 210 && buenosClicks < 230) && bonus1)))
                {
                    sliderr.minValue = buenosClicks;

                    esBonus = true;
                    // StartCoroutine runs Bonus up to its first yield at once, so its first pass
                    // still sees bonus1 as true. That pass does not drain levelBar, so clearing
                    // bonus1 below still sets the slower rate for all the remaining passes.
                    StartCoroutine(Bonus());
                    bonustextint += 1;
                    txtBonus.text = bonustextint.ToString();
                    contadorBonus++;
                    if (contadorBonus == 1)
                    {
                        sliderr.maxValue = 120;
                    }
                    else if (contadorBonus == 2)
                    {
                        sliderr.maxValue = 210;
                    }
                    if (buenosClicks >= 210)
                    {
                        // For example, a bonus at 213 presses makes the next bonus window open at
                        // controlBonus 333.
                        bonus1 = false;
                        controlBonus = buenosClicks;
                        controlBonus += 120;
                        sliderr.maxValue = controlBonus;
                    }
                }

                else if (buenosClicks >= controlBonus && buenosClicks < controlBonus + 25)
                {
                    // From here on, the count must land in a 25-wide window starting at
                    // controlBonus. A sequence ending at 335 sets controlBonus to 475 and
                    // sumadorBonus to 160, so the next window is 475–499.
                    sliderr.minValue = buenosClicks;
                    StartCoroutine(Bonus());
                    esBonus = true;

                    bonustextint += 1;
                    txtBonus.text = bonustextint.ToString();

                    controlBonus = buenosClicks + sumadorBonus;

                    sumadorBonus += 20;

                    sliderr.maxValue = controlBonus;
                }
                else
                {
                    // No bonus: after 0.7 s, partidaEvaluator adds the next step and replays the
                    // sequence.
                    StartCoroutine(partidaEvaluator());
                    pared.SetActive(true);
                }
            }

            // Checked on every correct press, even mid-sequence, so the exact count is always
            // reached.
            if (buenosClicksGral == tocaVidas)
            {
                buttonCorazon.SetActive(true);
                Debug.Log("lalala");
                tocaVidas += sumadorVidas;
                sumadorVidas += 5;
            }

            sliderbonusytamanoletra();
        }
        else if (entrada != patron[controlEvaluar] && !esBonus)
        {
            // Wrong press: decide stops the clock and the drain, decideM shows the menu after its
            // delay, and any high score is saved.
            pared.SetActive(true);
            decide = true;
            StartCoroutine(decideM());
            fxErrord.Play();
            errorBGIma.Play("error");
            actHighScoreDic();
        }
        else if (esBonus)
        {
            // Bonus press: the score and bonusPoint rise, but puntaje keeps its text until bonuspp
            // counts it up.
            botonesAnim.Play(animbotoneselc[UnityEngine.Random.Range(0, 4)]);
            bonusPointTxt.enabled = true;
            bonusPoint += 1;
            contadorPuntaje += 1;
            bonusPointTxt.text = bonusPoint.ToString() + "+";

        }
    }

    /// <summary>
    /// Adds one point, plus one per multiplier level above X1, read from xBarFill before this press
    /// raises it. At 190 a press is worth 2 points; at 500 or more it is worth 6.
    /// </summary>
    private void controladorLevel()
    {
        contadorPuntaje += 1;
        controlEvaluar += 1;

        if (xBarFill > 100 && xBarFill < 200)
        {
            contadorPuntaje += 1;
        }
        else if (xBarFill >= 200 && xBarFill < 300)
        {
            contadorPuntaje += 2;
        }
        else if (xBarFill >= 300 && xBarFill < 400)
        {
            contadorPuntaje += 3;
        }
        else if (xBarFill >= 400 && xBarFill < 500)
        {
            contadorPuntaje += 4;
        }
        else if (xBarFill >= 500)
        {
            contadorPuntaje += 5;
        }



        puntaje.text = contadorPuntaje.ToString();

        sliderbonusytamanoletra();
    }

    /// <summary>
    /// On a tied score, only an equal or lower time replaces the stored one; defaulting to the
    /// current time makes the first tie write it.
    /// </summary>
    void actHighScoreDic()
    {
        if (contadorPuntaje == PlayerPrefs.GetInt("HighScoreDinamic", 0))
        {
            if (tiempoSimple <= PlayerPrefs.GetInt("HighScoReloj", tiempoSimple))
            {
                PlayerPrefs.SetInt("HighScoReloj", tiempoSimple);
            }
        }
        else if (contadorPuntaje > PlayerPrefs.GetInt("HighScoreDinamic", 0))
        {
            // A higher score stores both the score and the time, posts the score to the
            // leaderboard and sets the flags on dontDestroy.Instance.
            PlayerPrefs.SetInt("HighScoreDinamic", contadorPuntaje);
            PlayerPrefs.SetInt("HighScoReloj", tiempoSimple);

            PlayGElriVio.AddScoreToLeaderboard(ElrivioGPGSIds.leaderboard_kings_and_queens_of_elrivio_dinamic, contadorPuntaje);

            dontDestroy.Instance.fueHighScore = true;
            dontDestroy.Instance.cualHighScoreEs = "Dinamic";
            dontDestroy.Instance.newpuntajeHS = contadorPuntaje;
        }
    }


    /// <summary>
    /// Flashes the panel found by the panelBrilla tag; detenerAnim handles its return.
    /// </summary>
    private void reproducirAnim()
    {

        PanelSel = GameObject.FindGameObjectWithTag(panelBrilla);
        animacion = PanelSel.GetComponent<Animator>();
        animacion.SetTrigger("Pressed");
        StartCoroutine(detenerAnim());


    }
    /// <summary>
    /// Sets the "Normal" trigger 0.3 s after the flash, except while the pattern has exactly one
    /// step.
    /// </summary>
    IEnumerator detenerAnim()
    {
        for (int x = 0; x <= 1; x++)
        {
            if (control != 1 && x == 1)
            {
                animacion.SetTrigger("Normal");
            }

            yield return new WaitForSecondsRealtime(0.3f);
        }
    }

    /// <summary>
    /// After 0.7 s, ObjSele is skipped if controlEvaluar no longer equals control.
    /// </summary>
    IEnumerator partidaEvaluator()
    {
        for (int h = 0; h <= 1; h++)
        {
            if (h >= 1 && controlEvaluar == control)
            {
                ObjSele();
            }
            yield return new WaitForSecondsRealtime(0.7f);
        }
    }

    /// <summary>
    /// Acts only when the score falls inside the current window: it shows botonQuinto and sets
    /// control to 0, so ObjSele writes a fresh one-step pattern. For example, ObjSele at 512 points
    /// restarts the pattern and moves the window to 1000–1499.
    /// </summary>
    void limpiador()
    {
        if (contadorPuntaje >= minLimpiar && contadorPuntaje < maxLimpiar)
        {
            botonQuinto.SetActive(true);

            control = 0;

            minLimpiar += 500;
            maxLimpiar += 500;
        }
    }

    /// <summary>
    /// sliderr follows buenosClicks between the count at which the last bonus began and the next
    /// threshold.
    /// </summary>
    void sliderbonusytamanoletra()
    {
        sliderr.value = buenosClicks;

        // Points left until the next pattern restart, e.g. 70 at 430 points. The score text
        // shrinks at 100 points and again at 1000.
        noToCleanTxt.text = (minLimpiar - contadorPuntaje).ToString();
        if (contadorPuntaje >= 100 && contadorPuntaje < 1000)
        {
            puntaje.fontSize = 225;
        }
        else if (contadorPuntaje >= 1000)
        {
            puntaje.fontSize = 170;
        }
    }

    /// <summary>
    /// isPause freezes the clock, the multiplier drain and the replay loop between flashes.
    /// </summary>
    public void menuPausa()
    {
        isPause = true;
        menuPausaUI.SetActive(true);
    }

    public void resumirr()
    {
        isPause = false;
        menuPausaUI.SetActive(false);
    }

    /// <summary>
    /// Saves any high score and closes the banner before leaving.
    /// </summary>
    public void mainMenu()
    {
        actHighScoreDic();
        elriVioGBannerAds.Instance.CloseBAd();

        SceneManager.LoadScene("mainMenu");
        ControlMenu.Instance.updateVidas();


        // Bonuses raise the music pitch to 1.15, so it is set back to 1 here.
        ControlMenu.Instance.soundFondo.pitch = 1;


    }

    /// <summary>
    /// Hides the pause button at once and shows the menu 0.5 s later; a continue is offered only
    /// from 10 points up.
    /// </summary>
    IEnumerator decideM()
    {
        for (int y = 0; y <= 1; y++)
        {
            bpausaUI.image.enabled = false;

            if (y == 1)
            {
                menuButton.SetActive(true);
                decideMenuUI.SetActive(true);

                if (contadorPuntaje >= 10)
                {
                    showVAdButton();
                }
            }

            yield return new WaitForSecondsRealtime(0.5f);
        }
    }

    public GameObject buttonCorazon;

    /// <summary>
    /// Lives take priority, then a loaded rewarded video. With neither, only the no-ads text is
    /// added, and menuButton stays visible.
    /// </summary>
    public void showVAdButton()
    {
        // The "vidas" preference holds lives in steps of 777, so a stored 1554 shows 2.
        VidasLeftTxt.text = (PlayerPrefs.GetInt("vidas") / 777).ToString();

        if (PlayerPrefs.GetInt("vidas") / 777 > 0)
        {
            continuaButton2.SetActive(true);
            menuButton.SetActive(false);
        }
        else if (elriVioGAds.Instance.rewardBasedVideoAds.IsLoaded())
        {
            continuaButton.SetActive(true);
            menuButton.SetActive(false);
        }
        else if (!elriVioGAds.Instance.rewardBasedVideoAds.IsLoaded())
        {
            Noadstxtdin.SetActive(true);
        }

    }

    public void showVideoAnuncioRef()
    {
        elriVioGAds.Instance.isInGame = true;
        elriVioGAds.Instance.setToDinamicSwicth();
        elriVioGAds.Instance.ShowRBVAd();
    }

    public Text VidasLeftTxt;
    public GameObject Noadstxtdin;

    /// <summary>
    /// Spends one life (777 units) and continues; does nothing when no whole life is left.
    /// </summary>
    public void ContinuarRef()
    {
        if (PlayerPrefs.GetInt("vidas") / 777 > 0)
        {
            PlayerPrefs.SetInt("vidas", PlayerPrefs.GetInt("vidas") - 777);
            continuar();

        }

    }

    /// <summary>
    /// Replays the same pattern without adding a step; contadorPuntaje keeps the points earned in
    /// the failed round.
    /// </summary>
    public void continuar()
    {
        animacion.SetTrigger("Highlighted");
        pared.SetActive(true);

        StartCoroutine(continuara());

        // For example, failing after 3 correct presses of a round at buenosClicks 40 leaves 37, so
        // that round's presses are not counted twice toward bonuses.
        buenosClicks -= controlbuenosClicks;
        sliderbonusytamanoletra();

    }

    /// <summary>
    /// Closes the menu and restarts evaluation at step 0 at once, then starts cuerpoDJuego after 1
    /// s.
    /// </summary>
    IEnumerator continuara()
    {
        decideMenuUI.SetActive(false);
        bpausaUI.image.enabled = true;
        decide = false;
        controlEvaluar = 0;

        for (int gtc = 0; gtc <= 1; gtc++)
        {
            if (gtc == 1)
            {
                StartCoroutine(cuerpoDJuego());
            }
            yield return new WaitForSecondsRealtime(1.0f);
        }
    }
    /// <summary>
    /// Every tenth restart, counted in "rSToAd", shows an interstitial and resets the count before
    /// the scene reloads.
    /// </summary>
    public void reiniciar()
    {
        actHighScoreDic();
        PlayerPrefs.SetInt("rSToAd", PlayerPrefs.GetInt("rSToAd") + 1);

        if (PlayerPrefs.GetInt("rSToAd") == 10)
        {
            elriVioGAds.Instance.ShowIAd();
            PlayerPrefs.SetInt("rSToAd", 0);
        }
        ControlMenu.Instance.soundFondo.pitch = 1;
        SceneManager.LoadScene("GameDinamic");
    }

    /// <summary>
    /// Runs the timed bonus and drains levelBar one step per second. The bonuses at 55 and 120 last
    /// 4 s at a quarter per second. From the third on, they last 7 s at 0.143 per second.
    /// </summary>
    IEnumerator Bonus()
    {
        levelBar.fillAmount = 1.0f;

        panelBonusUI.SetActive(true);

        slidergm.SetActive(false);
        bpausaUI.image.enabled = false;
        noTocleanGo.SetActive(false);
        ControlMenu.Instance.soundFondo.pitch = 1.15f;
        // With tiempoEnBonus at 4, the loop makes five one-second passes and drains on four: 1 − 4
        // × 0.25 = 0. Once bonus1 is false, it makes eight passes and seven drains of 0.143, 1.001
        // in all, so the bar still reaches zero.
        for (float timeBonus = 0; timeBonus <= tiempoEnBonus; timeBonus += 1)
        {
            float vlBllenado;

            if (bonus1)
            {
                vlBllenado = 0.25f;
            }
            else
            {
                tiempoEnBonus = 7f;
                vlBllenado = 0.143f;
            }

            if (timeBonus > 0)
            {
                levelBar.fillAmount -= vlBllenado;
            }

            yield return new WaitForSecondsRealtime(1.0f);
        }

        // Only an emptied bar starts ganarTiempo, which ends the bonus.
        if (levelBar.fillAmount <= 0)
        {
            ControlMenu.Instance.soundFondo.pitch = 1;
            StartCoroutine(ganarTiempo());
        }
    }
    /// <summary>
    /// The first pass ends the bonus and counts the bonus points into the score; 0.8 s later, the
    /// next step is added and the sequence replays.
    /// </summary>
    IEnumerator ganarTiempo()
    {
        for (int gt = 0; gt <= 1; gt++)
        {
            if (gt < 1)
            {
                panelBonusUI.SetActive(false);
                esBonus = false;
                bpausaUI.image.enabled = true;

                pared.SetActive(true);

                noTocleanGo.SetActive(true);

                bonusPointTxt.gameObject.GetComponent<Animator>().Play("bonusPointsanim");
                StartCoroutine(bonuspp());
                // The sound plays only when effects are on and more than four bonus points were
                // earned.
                if(PlayerPrefs.GetInt("fxonoff") == 1 && bonusPoint > 4)
                {
                    bonusPointTxt.gameObject.GetComponent<AudioSource>().Play();
                }

            }
            else if (gt == 1)
            {
                bonusPointTxt.enabled = false;
                ObjSele();
                slidergm.SetActive(true);
            }

            yield return new WaitForSecondsRealtime(0.8f);
        }
    }

    /// <summary>
    /// contadorPuntaje already includes the bonus points, so the display counts up from the
    /// pre-bonus score, one point every 0.02 s. For example, 130 points with 12 bonus points shows
    /// 119 through 130, and bonusPoint returns to 0 on the last step.
    /// </summary>
    IEnumerator bonuspp()
    {
        ContadorPantallaBonus = contadorPuntaje - bonusPoint;

        sliderbonusytamanoletra();

        for (int bpm = 0; bpm < bonusPoint; bpm++)
        {
            ContadorPantallaBonus++;
            puntaje.text = ContadorPantallaBonus.ToString();

            if (bpm == bonusPoint - 1)
            {
                bonusPoint = 0;
                bonusPointTxt.gameObject.GetComponent<AudioSource>().Stop();
            }
            yield return new WaitForSecondsRealtime(0.02f);
        }


    }

    
}
