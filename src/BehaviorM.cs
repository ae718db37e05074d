/*
 * Runs one session of a Simon-style memory game. ObjSele appends a random button to the pattern,
 * cuerpoDJuego replays the whole pattern, and the colour handlers pass each press to evaluador,
 * which either advances the round or ends it. Correct presses go through controladorLevel and
 * limpiarLevelBYLevelTxt, which raise the score, add half a second to the countdown and move the
 * level bar, slider and milestone events. Update drives the countdown and the bar animation. A
 * wrong press or a timeout sets decide and starts decideM; from there the player can spend a
 * stored life or watch a rewarded ad to replay the same pattern through continuar, or restart or
 * leave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class BehaviorM : MonoBehaviour {
    public static BehaviorM BehaviorMInstance;
    public modoObscuro modoOBS;
    //variables publicasssss
    int seleccionado;
    /// <summary>
    /// Holds button codes 1 to 5 of the current pattern in play order; control counts the filled
    /// entries and controlEvaluar is the index of the press the player must make next.
    /// </summary>
    int[] patron = new int[100];
    public int control;
    int entrada;
    public int controlEvaluar;
    Animator animacion;
    GameObject PanelSel;
    public Animator[] animBotones = new Animator[5];
    int contadorPuntaje;
    public Text puntaje;
    public TextMeshProUGUI reloj;
    public GameObject pared;
    public GameObject botonQuinto;
    public Slider SliderL;
    public Button bpausaUI;
    public GameObject Ffalsa;
    bool switchNivel;
    public GameObject menuPausaUI;
    public bool isPause;
    public GameObject decideMenuUI;
    public GameObject continuaButton;
    public GameObject continuaButton2;
    public bool decide;
    private bool running;
    int n;
    /// <summary>
    /// Countdown in seconds. It only runs while running is true and neither the end-of-round menu
    /// nor pause is up, and each correct press adds 0.5.
    /// </summary>
    float tiempo = 12;

    //bjetos para el sistema de niveles
    public Image levelBar;
    public TextMeshProUGUI levelBarText;
    public Text tensecondstxt;
    public Text tensecondstxt2;
    int contlevel = 1;
    public AudioSource fxLevelUp;
    public AudioSource fxError;
    public AudioSource fxPreTime;
    public GameObject levelUpBar;
    public int buenosclicks;
    int controlbuenosClicks;
    /// <summary>
    /// These three fields set the level thresholds, counted in buenosclicks. In the first cycle
    /// level-ups fall at 10, 55, 120 and 210, and the last of these switches to the five-button
    /// mode.
    /// </summary>
    int limiteLevels = 210;
    int level = 55;
    int sumadorLevels = 65;
    bool modo1 = true;
    int barMin;
    int barMax = 10;
    public float prueba;
    public float prueba2;
    public float valorFinalBar;
    bool fxpretimeisP;
    bool fxtimesino;

    public GameObject menuButton;
    public Animator errorBGIma;

    public Text VidasLeftTxt;
    public GameObject buttonCorazon;
    public GameObject Noadstxt;
    int controlCorazonVidas;
    /// <summary>
    /// Click count that triggers modoOBS.iniciadorMO; it and controlCorazonVidas move forward each
    /// time they are reached.
    /// </summary>
    int tocaMobs = 56;
    string panelBrilla = "nombreDelPanelActivo";
    // Use this for initialization
    void Start () {
        BehaviorMInstance = this;

        ObjSele();
        puntaje.text = "0";
        levelBar.fillAmount = 0;
        levelBarText.text = "1";
        letrasyslider();
        // Sound effects are on only when "fxonoff" is 1; any other value, including a missing key
        // read as 0, disables the three sources.
        if (PlayerPrefs.GetInt("fxonoff") == 1)
        {
            fxLevelUp.enabled = true;
            fxError.enabled = true;
            fxPreTime.enabled = true;
        }
        else
        {
            fxLevelUp.enabled = false;
            fxError.enabled = false;
            fxPreTime.enabled = false;
        }
    }

    // Update is called once per frame
    void Update () {
        // Grows the bar towards valorFinalBar at 0.462 of the full bar per second. Once the bar
        // reaches or passes the target, the else branch sets it exactly to the target, so a lower
        // target snaps it down at once.
        if(levelBar.fillAmount < valorFinalBar)
        {
            levelBar.fillAmount = levelBar.fillAmount + 1 * 0.462f * Time.deltaTime;
        }
        else
        {
            levelBar.fillAmount = levelBar.fillAmount -  (levelBar.fillAmount - valorFinalBar);
        }
        if (running && !decide && !isPause)
        {
            tiempo = tiempo - 1 * Time.deltaTime;
            reloj.text = tiempo.ToString();
        }
        // The warning animation and sound start once on entering the last five seconds.
        // fxpretimeisP and fxtimesino flip between the two branches, so each branch's work runs
        // once per crossing rather than every frame.
        if (tiempo>0 && tiempo < 5) {
            if (fxpretimeisP == false)
            {
                reloj.GetComponent<Animator>().Play("relojanim");
                fxtimesino = false;
                fxpretimeisP = true;
                if (PlayerPrefs.GetInt("fxonoff") == 1)
                {
                    fxPreTime.Play();
                }
            }
        }
        else
        {
            if (fxtimesino == false)
            {
                reloj.GetComponent<Animator>().Play("Stanby");
                fxtimesino = true;
                fxpretimeisP = false;
                fxPreTime.Stop();
                // When the else branch runs with the time at or below zero, the round ends. The
                // !decide check keeps a timeout from opening the menu again after a wrong press
                // already did.
                if (tiempo <= 0 && !decide)
                {
                    pared.SetActive(true);
                    decide = true;
                    StartCoroutine(decideM());
                }
            }

        }
    }

    //limpiar la caja de texto del nivel actual y el contador del limite de nivel
    void limpiarLevelBYLevelTxt()
    {
        // A level-up happens at 10 correct clicks or when buenosclicks reaches level, and barMin
        // and barMax then frame the next bar segment. From the start: at 10, barMin is 10 and
        // barMax 55; at 55, level becomes 55+65=120 and sumadorLevels 90; at 120, level becomes
        // 210 and sumadorLevels 115.
        if (buenosclicks == 10 || buenosclicks == level)
        {

            barMin = buenosclicks;
            barMax = level;
            levelBar.fillAmount = 0;
            contlevel = contlevel + 1;
            levelBarText.text = contlevel.ToString();
            if (PlayerPrefs.GetInt("fxonoff") == 1)
            {
                fxLevelUp.Play();
            }
            levelUpBar.GetComponent<Animator>().Play("animLevelNUp");
            // Reaching limiteLevels starts the next mode. The click count and bar restart from
            // zero, modo1 goes false so that ObjSele calls segundoNivel, and the limit grows by
            // sumadorLevels, from 210 to 275 the first time.
            if (buenosclicks == limiteLevels)
            {
                buenosclicks = 0;
                tocaMobs = 56;
                barMin = 0;
                barMax = 10;
                modo1 = false;
                switchNivel = false;
                limiteLevels = limiteLevels + sumadorLevels;
                sumadorLevels = 65;
                level = 55;

                SliderL.maxValue = limiteLevels;
            }
            else if (buenosclicks >= 55)
            {
                level = level + sumadorLevels;
                barMax = level;
                sumadorLevels = sumadorLevels + 25;
            }
        }
        else if (buenosclicks == tocaMobs)
        {
            modoOBS.iniciadorMO();
            tocaMobs = tocaMobs + 120;
            controlCorazonVidas = tocaMobs - 110;
            Debug.Log(tocaMobs);
        }
        else if (buenosclicks == controlCorazonVidas)
        {
            buttonCorazon.SetActive(true);
            Debug.Log("lalala");
            controlCorazonVidas = controlCorazonVidas + 500;
        }
        letrasyslider();
    }
    //el ciclo de los botones cuando le den a cada uno 
    public void SVerde()
    {
        entrada = 1;
        evaluador();
    }
    public void SAzul()
    {
        entrada = 2;
        evaluador();
    }
    public void SRojo()
    {
        entrada = 3;
        evaluador();
    }
    public void SAmarillo()
    {
        entrada = 4;
        evaluador();
    }
    public void SMorado()
    {
        entrada = 5;
        evaluador();
    }
    void ObjSele()
    {
        if (modo1 == true)
        {
            // Random.Range with int arguments excludes the upper bound, so this picks codes 1 to 4
            // here and 1 to 5 in the second mode.
            seleccionado = Random.Range(1, 5);
        }
        else
        {
            segundoNivel();
            seleccionado = Random.Range(1, 6);
        }
        // segundoNivel may have reset control to 0 just before this, so the new mode's pattern
        // starts again from one entry.
        patron[control] = seleccionado;
        control++;
        controlEvaluar = 0;
        StartCoroutine(cuerpoDJuego());
    }
    //muestra la secuencia de botones para que el usuario siga de manera animada
    IEnumerator cuerpoDJuego()
    {
        // Runs one step beyond the pattern: each step below control flashes its button, and the
        // extra step hands the turn to the player.
        for (n = 0; n <= control; n++)
        {
            if (n < control)
            {
                if (patron[n] == 1)
                {
                    panelBrilla = "bVerde";
                    reproducirAnim();
                }
                else if (patron[n] == 2)
                {
                    panelBrilla = "bAzul";
                    reproducirAnim();
                }
                else if (patron[n] == 3)
                {
                    panelBrilla = "bRojo";
                    reproducirAnim();
                }
                else if (patron[n] == 4)
                {
                    panelBrilla = "bAmarillo";
                    reproducirAnim();
                }
                else if (patron[n] == 5)
                {
                    panelBrilla = "bMorado";
                    reproducirAnim();
                }
                // The countdown starts with the last flash, not after the replay ends.
                if (n == control - 1)
                {
                    running = true;
                }
            }
            else if (n == control)
            {
                controlbuenosClicks = 0;
                pared.SetActive(false);
            }
            // Steps are 0.5 seconds apart while the pattern has one entry and 0.7 seconds after
            // that; real-time waits ignore Time.timeScale.
            if (control == 1)
            {
                yield return new WaitForSecondsRealtime(0.5f);
            }
            else
            {
                yield return new WaitForSecondsRealtime(0.7f);
            }

            // Holds the replay between steps while the pause menu is open.
            while (isPause)
            {
                yield return null;
            }
        }
    }
    //evalua lo que hace el usuario con cada uno de los botones en el modo normal de juego
   
    void evaluador()
    {
        // Compares against the expected entry before controladorLevel advances controlEvaluar.
        // With control at 3, the third correct press checks patron[2]; controlEvaluar then becomes
        // 3, equal to control, so the round is complete.
        if (entrada == patron[controlEvaluar])
        {
          
            buenosclicks++;
            controlbuenosClicks++;
            controladorLevel();
            congratstxt.congratstxtInstance.CongratulationsText();
            // The whole pattern has been matched, so pared is shown and the countdown stops, and
            // partidaEvaluator adds the next entry after a delay.
            if (control == controlEvaluar)
            {

                StartCoroutine(partidaEvaluator());
                pared.SetActive(true);
                controlbuenosClicks = 0;
                running = false;
            }
        }
        else
        {
            pared.SetActive(true);
            decide = true;
            StartCoroutine(decideM());
            fxError.Play();
            errorBGIma.Play("error");
            fxPreTime.Stop();
            actHighScore();
        }
    }
    //controla cuantas veces ocurre la acción para aumentar el puntaje y la barra de nivel
    void controladorLevel()
    {
        controlEvaluar++;
        contadorPuntaje++;
        if (!decide)
        {
            // No time bonus once the round has been decided.
            tiempo = tiempo + 0.5F;
        }
        puntaje.text = contadorPuntaje.ToString();
        limpiarLevelBYLevelTxt();
    }
    //acualiza el high score
    void actHighScore()
    {
        // Only a score above the stored HighScore (0 if missing) is saved; it is also sent to the
        // leaderboard and left on dontDestroy.Instance for the next scene.
        if (contadorPuntaje > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", contadorPuntaje);
            PlayGElriVio.AddScoreToLeaderboard(ElrivioGPGSIds.leaderboard_kings_and_queens_of_elrivio_normal, contadorPuntaje);
            dontDestroy.Instance.fueHighScore = true;
            dontDestroy.Instance.cualHighScoreEs = "Normal";
            dontDestroy.Instance.newpuntajeHS = contadorPuntaje;
        }
    }
    //reproducir la animacion de los botones
    void reproducirAnim()
    {
        // panelBrilla holds a tag, so the panel is looked up by tag on each flash; animacion is
        // shared with detenerAnim.
        PanelSel = GameObject.FindGameObjectWithTag(panelBrilla);
        animacion = PanelSel.GetComponent<Animator>();
        animacion.SetTrigger("Pressed");
        StartCoroutine(detenerAnim());
    }

    //detiene la animación de los botones
    IEnumerator detenerAnim()
    {
        // Sends Normal about 0.5 seconds after Pressed, before the next 0.7-second step replaces
        // animacion. With a one-entry pattern, no Normal trigger is sent.
        for (int x = 0; x <= 1; x++)
        {
            if (control != 1)
            {
                if (x == 1)
                {
                    animacion.SetTrigger("Normal");
                }
            }
            yield return new WaitForSecondsRealtime(0.5f);
        }
    }

    //🅿🅰🆁🆃🅸🅳🅰 🅰🅲🅰🅱🅰🅳🅰
    IEnumerator partidaEvaluator()
    {
        // The first pass only waits 0.7 seconds; the second adds the next entry if controlEvaluar
        // still equals control.
        for (int h = 0; h <= 1; h++)
        {
            if (h >= 1)
            {
                if (controlEvaluar == control)
                {
                    ObjSele();
                }
            }
            yield return new WaitForSecondsRealtime(0.7f);
        }
    }

    void segundoNivel()
    {
        // switchNivel makes this run once per mode switch; it shows the fifth button and empties
        // the pattern by setting control to 0.
        if (modo1 == false)
        {
            if (switchNivel == false)
            {
                botonQuinto.SetActive(true);
                control = 0;
                switchNivel = true;
            }
        }
    }

    public void menuPausa()
    {
        isPause = true;
        menuPausaUI.SetActive(true);
        bpausaUI.image.enabled = false;
    }

    public void resumirr()
    {
        isPause = false;
        menuPausaUI.SetActive(false);
        bpausaUI.image.enabled = true;
    }

    public void mainMenu()
    {
        actHighScore();
        elriVioGBannerAds.Instance.CloseBAd();
        SceneManager.LoadScene("mainMenu");
        ControlMenu.Instance.updateVidas();
    }

    IEnumerator decideM()
    {
        // The first pass hides the pause button; 0.5 seconds later the menu opens. Continue
        // options appear only for scores of 10 or more, and the ten-second texts show only after a
        // timeout.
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
                    if (tiempo <= 0)
                    {
                        tensecondstxt.enabled = true;
                        tensecondstxt2.enabled = true;
                    }
                    else
                    {
                        tensecondstxt.enabled = false;
                        tensecondstxt2.enabled = false;
                    }
                }
            }
            yield return new WaitForSecondsRealtime(0.5f);
        }
    }

    public void showVAdButton()
    {
        // Lives are stored multiplied by 777 under "vidas", so integer division gives the count:
        // 1554 shows 2. A life takes precedence over the ad, and without either only the no-ads
        // text appears.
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
            Noadstxt.SetActive(true);
        }
    }

    public void showVideoAnuncioRef()
    {
        elriVioGAds.Instance.isInGame = true;
        elriVioGAds.Instance.setToNormalSwicth();
        elriVioGAds.Instance.ShowRBVAd();
    }

    public void ContinuarRef()
    {
        // Spends one life by taking 777 off the stored value, and only when at least one whole
        // life remains.
        if (PlayerPrefs.GetInt("vidas") / 777 > 0)
        {
            PlayerPrefs.SetInt("vidas", PlayerPrefs.GetInt("vidas") - 777);
            continuar();
        }
    }

    public void continuar()
    {
        animBotones[0].GetComponent<Animator>().SetTrigger("Normal");
        animBotones[1].GetComponent<Animator>().SetTrigger("Normal");
        animBotones[2].GetComponent<Animator>().SetTrigger("Normal");
        animBotones[3].GetComponent<Animator>().SetTrigger("Normal");
        animBotones[4].GetComponent<Animator>().SetTrigger("Normal");
        pared.SetActive(true);
        fxpretimeisP = false;
        running = false;
        StartCoroutine(continuara());
        // Removes this round's correct clicks from level progress, so replaying the same pattern
        // does not count them twice: 30 - 3 = 27. contadorPuntaje is left unchanged.
        buenosclicks = buenosclicks - controlbuenosClicks;
        letrasyslider();
    }

    IEnumerator continuara()
    {
        decideMenuUI.SetActive(false);
        bpausaUI.image.enabled = true;
        // Runs two passes one second apart. The first gives 10 seconds if the round ended by
        // timeout; the second replays the unchanged pattern from its start and clears decide.
        for (int gtc = 0; gtc <= 1; gtc++)
        {
            

            controlEvaluar = 0;
            if (gtc == 1)
            {
                StartCoroutine(cuerpoDJuego());
                decide = false;
            }else if (gtc < 1 && tiempo <= 0)
            {
                tiempo = 10;
                reloj.text = tiempo.ToString();
            }
            yield return new WaitForSecondsRealtime(1f);
        }
    }

    public void reiniciar()
    {
        actHighScore();
        // Counts restarts in PlayerPrefs; every tenth restart shows an interstitial ad and resets
        // the counter.
        PlayerPrefs.SetInt("rSToAd", PlayerPrefs.GetInt("rSToAd") + 1);
        if (PlayerPrefs.GetInt("rSToAd")==10)
        {
            elriVioGAds.Instance.ShowIAd();
            PlayerPrefs.SetInt("rSToAd", 0);
        }
        if(PlayerPrefs.GetInt("musiconoff") == 1)
        {
            ControlMenu.Instance.soundFondo.volume = 0.57f;
        }
        SceneManager.LoadScene("Game");
    }

    private void letrasyslider()
    {
        // Maps buenosclicks onto the current bar segment as (buenosclicks - barMin) / (barMax -
        // barMin - 1), in float arithmetic. From the start, 5 clicks give 5/9 ≈ 0.56, and 9 clicks
        // fill the bar just before the level-up at 10.
        prueba = barMax - barMin - 1;
        prueba2 = buenosclicks - barMin;
        valorFinalBar = prueba2 / prueba;
        // The slider shows raw clicks against its maxValue, which limpiarLevelBYLevelTxt sets to
        // limiteLevels on a mode switch.
        SliderL.value = buenosclicks;
        if (contadorPuntaje >= 100)
        {
            puntaje.fontSize = 225;
        }
    }
}
