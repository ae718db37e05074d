/*
 * Shows praise text for correct presses in the dynamic mode, reading buenosClicks and
 * controlPatronBueno from BehaviorMDinamic.BehaviorMDinamicInstance. BehaviorMDinamic's evaluador
 * calls CongratulationssText after scoring each correct press. The checks form one else-if chain,
 * so at most one message plays per call, with a sound when "fxonoff" is 1.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class congratstxtDinc : MonoBehaviour
{
    Text congratext;
    int RcontadorP;
    Animator animacionCgTxt;

    int congratselec;
    public AudioSource congratSound;

    public static congratstxtDinc congratstxtDincInstance;

    string[] congratTextSelec = { "Good Start!", "Good Job!", "Nice!", "Good!", "Sweet!", "Perfect", "Awesome!", "SUPER!", "Incredible" };

    /// <summary>
    /// One entry in four is true, so the second check passes about a quarter of the time whenever
    /// controlPatronBueno is set.
    /// </summary>
    bool[] ramdonTurno = { false, true, false, false };

    int ramdonTurnSele;

    // Start is called before the first frame update
    void Start()
    {
        congratstxtDincInstance = this;

        congratext = gameObject.GetComponent<Text>();

        animacionCgTxt = gameObject.GetComponent<Animator>();
    }

    public void CongratulationssText()
    {
        RcontadorP = BehaviorMDinamic.BehaviorMDinamicInstance.buenosClicks;
        ramdonTurnSele = UnityEngine.Random.Range(0, 4);

        // At exactly 15 presses, one of the first three messages always shows.
        if (RcontadorP == 15)
        {
            congratselec = UnityEngine.Random.Range(0, 3);

            congratext.text = congratTextSelec[congratselec];
            if (PlayerPrefs.GetInt("fxonoff") == 1)
            {
                congratSound.Play();

            }
            animacionCgTxt.Play("congratsanim");

        }
        else if (BehaviorMDinamic.BehaviorMDinamicInstance.controlPatronBueno && ramdonTurno[ramdonTurnSele])
        {
            congratselec = UnityEngine.Random.Range(3, 9);

            congratext.text = congratTextSelec[congratselec];
            if (PlayerPrefs.GetInt("fxonoff") == 1)
            {
                congratSound.Play();

            }
            animacionCgTxt.Play("congratsanim");
        }
        else if (RcontadorP == 55 || RcontadorP == 91 || RcontadorP == 120 || RcontadorP == 156)
        {
            // The fixed milestones draw from entries 3 to 8.
            congratselec = UnityEngine.Random.Range(3, 9);
            congratext.text = congratTextSelec[congratselec];
            if (PlayerPrefs.GetInt("fxonoff") == 1)
            {
                congratSound.Play();

            }
            animacionCgTxt.Play("congratsanim");
        }
    }
}
