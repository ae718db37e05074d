/*
 * Picks praise text for correct presses from the BehaviorM instance's counters and plays it, with
 * a sound when the "fxonoff" preference is 1. Two separate checks run in turn, so a milestone
 * message can replace one chosen just before it.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Shows praise text and sound for correct presses in normal mode.
/// </summary>
public class congratstxt : MonoBehaviour
{
    Text congratext;
    int RcontadorP;
    Animator animacionCgTxt;

    int congratselec;
    public AudioSource congratSound;

    public static congratstxt congratstxtInstance;

    string[] congratTextSelec = { "Good Start!", "Good Job!", "Nice!", "Good!", "Sweet!", "Perfect", "Awesome!", "SUPER!", "Incredible" };

    /// <summary>
    /// One entry in three is true, giving a one-in-three chance of praise per completed sequence.
    /// </summary>
    bool[] siletoca = { false, false, true };

    // Start is called before the first frame update
    void Start()
    {
        congratstxtInstance = this;

        congratext = gameObject.GetComponent<Text>();

        animacionCgTxt = gameObject.GetComponent<Animator>();
    }

    public void CongratulationsText()
    {
        RcontadorP = BehaviorM.BehaviorMInstance.buenosclicks;

        // After more than 15 presses, a completed sequence (controlEvaluar equal to control) may
        // show one of entries 3 to 8.
        if (BehaviorM.BehaviorMInstance.controlEvaluar == BehaviorM.BehaviorMInstance.control && RcontadorP > 15)
        {
            if (siletoca[UnityEngine.Random.Range(0, 3)])
            {
                congratselec = UnityEngine.Random.Range(3, 9);
                congratext.text = congratTextSelec[congratselec];
                if(PlayerPrefs.GetInt("fxonoff")==1)
                {
                    congratSound.Play();

                }
                animacionCgTxt.Play("congratsanim");
            }

        }
        else if (RcontadorP == 10 || RcontadorP == 15)
        {
            // Draws one of the first four messages. At 15 it always shows; at 10 it shows only
            // when the draw is 2 or 3, about half the time.
            congratselec = UnityEngine.Random.Range(0, 4);

            if (RcontadorP == 15)
            {
                congratext.text = congratTextSelec[congratselec];
                if(PlayerPrefs.GetInt("fxonoff")==1)
                {
                    congratSound.Play();

                }
                animacionCgTxt.Play("congratsanim");

            }
            else if (RcontadorP == 10 && ((congratselec == 2) || (congratselec == 3)))
            {
                congratext.text = congratTextSelec[congratselec];
                if(PlayerPrefs.GetInt("fxonoff")==1)
                {
                    congratSound.Play();

                }
                animacionCgTxt.Play("congratsanim");
            }
        }

        // These counts always show a message, separately from the checks above.
        if (RcontadorP == 55 || RcontadorP == 91 || RcontadorP == 119 || RcontadorP == 156)
        {
            congratselec = UnityEngine.Random.Range(3, 9);
            congratext.text = congratTextSelec[congratselec];
            if(PlayerPrefs.GetInt("fxonoff")==1)
            {
                congratSound.Play();

            }
            animacionCgTxt.Play("congratsanim");
        }
    }
}
