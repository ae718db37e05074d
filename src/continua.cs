/*
 * Counts down the continue offer: barracont drains 0.24 per second, about 4.2 s from full, then
 * continuar is hidden, menuButton shown and the bar refilled once.
 */
using UnityEngine;
using UnityEngine.UI;
public class continua : MonoBehaviour
{
    public GameObject continuar;

    public Image barracont;

    bool finishCont;

    public GameObject menuButton;
    void Update()
    {
        barracont.fillAmount -= 0.24f*Time.deltaTime;

        if(barracont.fillAmount <= 0 && !finishCont)
        {
            finishCont = true;
            continuar.SetActive(false);

            menuButton.SetActive(true);

            barracont.fillAmount = 1;

        }
    }

    /// <summary>
    /// Refills the bar and clears finishCont so the countdown can fire again.
    /// </summary>
    public void fullcont()
    {
        menuButton.SetActive(true);
        barracont.fillAmount = 1;
        finishCont = false;
    }
}
