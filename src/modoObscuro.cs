using System.Collections;
using UnityEngine;

/// <summary>
/// Dark mode: the dark overlay shows, and hides again after tiempoObscuro seconds of real time.
/// </summary>
public class modoObscuro : MonoBehaviour
{
    public GameObject panelObscuro;
    public float tiempoObscuro = 10f;

    public void iniciadorMO()
    {
        panelObscuro.SetActive(true);
        StartCoroutine(terminarMO());
    }

    IEnumerator terminarMO()
    {
        yield return new WaitForSecondsRealtime(tiempoObscuro);
        panelObscuro.SetActive(false);
    }
}
