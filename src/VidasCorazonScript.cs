/*
 * Moves a heart UI object to a random local position and drains its timer image every frame; once
 * the timer empties, the heart is hidden and moved again. masVidas adds 777 to the "vidas" count
 * kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class VidasCorazonScript : MonoBehaviour {
    public GameObject Corazongm;
    public Image tiempoCorazonimg;

    private float posXCorazon;
    private float posYCorazon;

    private void Awake() {
        randomPlace();

        Debug.Log(posXCorazon);
        Debug.Log(posYCorazon);

    }

    private void Update() {
        if (tiempoCorazonimg.fillAmount > 0) {
            // At 0.33 per second a full timer empties in about three seconds.
            tiempoCorazonimg.fillAmount -= 0.33f * Time.deltaTime;
            // Image clamps fillAmount to 0–1, so the step past zero lands exactly on 0.
            if (tiempoCorazonimg.fillAmount == 0) {
                Corazongm.SetActive(false);
                randomPlace();               
            }
        }
    }

    public void masVidas() {
        PlayerPrefs.SetInt("vidas", PlayerPrefs.GetInt("vidas") + 777);
    }

    public void randomPlace() {

        posXCorazon = Random.Range(-855f, 855f);
        posYCorazon = Random.Range(-851f, 851f);
        Corazongm.GetComponent<RectTransform>().localPosition = new Vector3(posXCorazon, posYCorazon, 0);
        // Refilling to 1 restarts the countdown in Update.
        tiempoCorazonimg.fillAmount = 1f;
    }

}
