using UnityEngine;

/// <summary>
/// Lives on the background music's object (tagged "audiodeFondo") and survives scene loads, so the
/// music goes on and a new record set in a game reaches the menu.
/// </summary>
public class dontDestroy : MonoBehaviour
{
    public static dontDestroy Instance;

    public bool fueHighScore;
    public string cualHighScoreEs;
    public int newpuntajeHS;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
