// The start: does the engine's part for the game's scripts. It creates the objects that survive
// scene loads, builds each scene's objects in code whenever the game loads it, and turns each typed
// command into a click on the button that the scene wires to it. After each command it prints one
// screen: each active object by name, with its text or fill where it has one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the command table as static state: Boot and each scene build replace it, and Command reads
/// it, so the table only ever holds the scene that is loaded now.
/// </summary>
public static class Host
{
    /// <summary>
    /// Each simulated frame advances the clock by this many seconds, so "wait 1" runs Math.Round(1
    /// / 0.05) = 20 frames and "wait 0.12" runs Math.Round(2.4) = 2.
    /// </summary>
    const float FrameTime = 0.05f;
    /// <summary>
    /// colores and tags are kept in step by index. Index i names the i-th panel, gives its tag, and
    /// picks presses[i] in Game, so reordering one array without the other mismatches panel, tag
    /// and press.
    /// </summary>
    static readonly string[] colores = { "verde", "azul", "rojo", "amarillo", "morado" };
    static readonly string[] tags = { "bVerde", "bAzul", "bRojo", "bAmarillo", "bMorado" };
    // objects that show nothing: the scripts' holders, the sounds, the effects
    static readonly HashSet<GameObject> quiet = new HashSet<GameObject>();
    /// <summary>
    /// Maps a typed command to a guard and an action. Menu and Game each replace the table when
    /// their scene builds, and a guard is checked when the command is typed, not when the table is
    /// built.
    /// </summary>
    static Dictionary<string, (Func<bool> can, Action click)> clicks;

    public static void Main()
    {
        // The first screen is printed inside Boot, so output begins before any input is read.
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line.Trim());
        }
    }

    public static void Boot()
    {
        // This must come before any object is created, because each new GameObject registers
        // itself in the world and NewWorld clears it.
        EngineHost.NewWorld();
        EngineHost.BuildScene = Build;
        quiet.Clear();
        GameObject musica = Quiet(new GameObject("audiodeFondo") { tag = "audiodeFondo" });
        musica.AddComponent<AudioSource>().Play();
        // No scene is building here, so each AddComponent runs the script's Awake at once.
        // DontDestroyOnLoad marks the object to be kept, which is why these objects survive the
        // Load below.
        musica.AddComponent<dontDestroy>();
        Quiet(new GameObject("ElriVioAudioPlayer")).AddComponent<ElriVioAudioPlayer>();
        Quiet(new GameObject("PlayGElriVio")).AddComponent<PlayGElriVio>();
        Quiet(new GameObject("elriVioGAds")).AddComponent<elriVioGAds>();
        Quiet(new GameObject("elriVioGBannerAds")).AddComponent<elriVioGBannerAds>();
        EngineHost.Load("mainMenu");
        // One frame runs the menu scripts' Start before the first screen is printed.
        EngineHost.Frame(FrameTime);
        Console.WriteLine(Screen());
    }

    public static void Command(string line)
    {
        // A "wait" whose number does not parse falls through to the lookup below and is reported
        // as nothing to click.
        if (line.StartsWith("wait ") && double.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) EngineHost.Frame(FrameTime);
        }
        else
        {
            if (line == "offline" || line == "online")
            {
                // Only later ad loads and sign-ins read this value. An ad that is already loaded
                // stays loaded.
                Application.internetReachability = line == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            else if (clicks.TryGetValue(line, out var button) && button.can())
            {
                button.click();
            }
            else if (line != "")
            {
                Console.WriteLine("(nothing to click: " + line + ")");
            }
            int loads = EngineHost.Loads;
            EngineHost.Frame(FrameTime);
            // a scene loaded at the end of the frame shows after its first frame
            if (EngineHost.Loads != loads) EngineHost.Frame(FrameTime);
        }
        Console.WriteLine(Screen());
    }

    static string Screen()
    {
        // Objects are listed in creation order. Quiet objects and those whose text is null are
        // left out, and an empty text prints the name alone. Newlines are escaped so each screen
        // stays on one line; for example, text "1\n2" on object "a" prints as a: 1\n2.
        IEnumerable<string> shown = EngineHost.Objects.Where(o => !quiet.Contains(o)).Select(o => (o.name, text: Shown(o)))
            .Where(s => s.text != null).Select(s => s.text == "" ? s.name : s.name + ": " + s.text.Replace("\n", "\\n"));
        return "[screen] " + string.Join(" | ", shown);
    }

    // What a player sees of the active object of that name: its text or fill, "" when it has
    // none, null when it is not shown.
    public static string Shown(string name)
    {
        // Several objects can share a name, and the first one that is shown wins.
        return EngineHost.Objects.Where(o => o.name == name).Select(Shown).FirstOrDefault(s => s != null);
    }

    static string Shown(GameObject o)
    {
        // The order of these checks decides what is shown. A Text wins over any other component,
        // even when disabled, in which case the whole object is hidden. TMP text ignores enabled,
        // and a Button shows its name alone. A fill is rounded to two decimals, so 0.333 gives
        // "0.33" and 1 gives "1".
        if (!o.activeInHierarchy) return null;
        Text text = o.GetComponent<Text>();
        TextMeshProUGUI tmp = o.GetComponent<TextMeshProUGUI>();
        Button button = o.GetComponent<Button>();
        Image image = o.GetComponent<Image>();
        Slider slider = o.GetComponent<Slider>();
        if (text != null) return text.enabled ? text.text : null;
        if (tmp != null) return tmp.text;
        if (button != null) return button.image.enabled ? "" : null;
        if (image != null) return image.enabled ? image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : null;
        if (slider != null) return slider.value.ToString(CultureInfo.InvariantCulture);
        return "";
    }

    static void Build(string scene)
    {
        // Any scene other than "mainMenu" builds the board, and only "GameDinamic" picks the
        // dynamic mode.
        if (scene == "mainMenu") Menu();
        else Game(scene == "GameDinamic");
    }

    static void Menu()
    {
        ControlMenu m = Script<ControlMenu>();
        // This is set before Fill, because Fill leaves set fields alone; otherwise the field would
        // get a new, silent AudioSource.
        m.soundFondo = GameObject.FindGameObjectWithTag("audiodeFondo").GetComponent<AudioSource>();
        Fill(m);
        Quiet(m.notInternetLbImage.gameObject);
        Under(m.MainMenu, m.HighScore, m.HighScoreDnamic, m.HighScoReloj, m.vidasTxt, m.buttonVerVideos, m.maxtexto);
        Under(m.MenuOptions, m.musicON, m.musicOFF, m.fxON, m.fxOFF);
        Under(m.panelHS, m.newHighScoretxt, m.newpuntajeHighScoretxt);
        // Load runs this build with building set, so the menu's Awake runs only after these hides,
        // in the Wake at the end of Load.
        Hide(m.MenuOptions, m.panelHS, m.buttonVerVideos);
        m.maxtexto.enabled = false;
        Func<bool> menu = () => m.MainMenu.activeInHierarchy;
        Func<bool> options = () => m.MenuOptions.activeInHierarchy;
        clicks = new Dictionary<string, (Func<bool>, Action)>
        {
            // Both play commands request the banner before the game starts.
            ["play"] = (menu, () => { m.requestBanners(); m.playJuego(); }),
            ["dinamic"] = (menu, () => { m.requestBanners(); m.playJuegoDinamic(); }),
            ["options"] = (menu, m.EntrarOpt),
            ["back"] = (options, m.salirOpt),
            ["music on"] = (options, m.MusicOn),
            ["music off"] = (options, m.MusicOff),
            ["fx on"] = (options, m.fxOn),
            ["fx off"] = (options, m.fxOff),
            ["video"] = (() => m.buttonVerVideos.activeInHierarchy, m.masVidass),
            ["leaderboard"] = (menu, m.EvaluadorInternet),
            ["ok"] = (() => m.panelHS.activeInHierarchy, () => { m.showHighScoreUiOut(); m.fueHighScoreReset(); }),
        };
    }

    // Both modes: BehaviorM in "Game", BehaviorMDinamic in "GameDinamic", on the same board.
    static void Game(bool dinamic)
    {
        GameObject[] panels = new GameObject[5];
        // Each panel needs an Animator, because animBotones is built from them.
        for (int i = 0; i < 5; i++)
        {
            panels[i] = new GameObject(colores[i]) { tag = tags[i] };
            panels[i].AddComponent<Animator>();
        }
        GameObject freno = new GameObject("freno");
        GameObject praise = new GameObject("congratstxt");
        praise.AddComponent<Text>();
        praise.AddComponent<Animator>();
        // dynamic lets the shared members below be reached on either script type. A member missing
        // on the chosen type fails only when that line runs.
        dynamic g;
        if (!dinamic)
        {
            BehaviorM n = Script<BehaviorM>();
            n.pared = freno;
            n.animBotones = panels.Select(p => p.GetComponent<Animator>()).ToArray();
            n.botonQuinto = panels[4];
            Fill(n);
            Fill(praise.AddComponent<congratstxt>());
            n.reloj.gameObject.AddComponent<Animator>();
            n.levelUpBar.AddComponent<Animator>();
            // n.modoOBS is filled by the recursive Fill, which gives it its own panelObscuro.
            Quiet(n.levelUpBar, n.modoOBS.gameObject);
            Under(n.decideMenuUI, n.tensecondstxt, n.tensecondstxt2, n.Noadstxt);
            Hide(n.Noadstxt, n.modoOBS.panelObscuro);
            n.tensecondstxt.enabled = false;
            n.tensecondstxt2.enabled = false;
            g = n;
        }
        else
        {
            // These are plain scene objects, not fields, so Fill does not create them.
            new GameObject("SliderUI").AddComponent<Slider>();
            GameObject bonusPoints = new GameObject("BonusPTxt") { tag = "BonusPTxt" };
            bonusPoints.AddComponent<Text>();
            bonusPoints.AddComponent<Animator>();
            bonusPoints.AddComponent<AudioSource>();
            BehaviorMDinamic d = Script<BehaviorMDinamic>();
            d.botonQuinto = panels[4];
            Fill(d);
            Fill(praise.AddComponent<congratstxtDinc>());
            Quiet(d.botonesAnim.gameObject, d.levelBarText.gameObject);
            Under(d.decideMenuUI, d.Noadstxtdin);
            Under(d.panelBonusUI, d.levelBar, d.txtBonus);
            Under(d.noTocleanGo, d.noToCleanTxt);
            Hide(d.Noadstxtdin, d.panelBonusUI);
            g = d;
        }
        Quiet(g.errorBGIma.gameObject, g.Ffalsa);
        Under(g.decideMenuUI, g.continuaButton, g.continuaButton2, g.menuButton, g.VidasLeftTxt);
        // Hiding panels[4] keeps "morado" refused until a script shows the fifth panel again.
        Hide(g.menuPausaUI, g.decideMenuUI, g.continuaButton, g.continuaButton2, g.menuButton, g.buttonCorazon, panels[4]);
        continua video = Countdown(g.continuaButton, g.menuButton);
        continua life = Countdown(g.continuaButton2, g.menuButton);
        GameObject heart = g.buttonCorazon;
        heart.AddComponent<RectTransform>();
        VidasCorazonScript corazon = heart.AddComponent<VidasCorazonScript>();
        corazon.Corazongm = heart;
        Fill(corazon);

        // Colour presses need freno, the pause menu and the decide menu all to be inactive
        // themselves. Their parents are not consulted.
        Func<bool> free = () => !freno.activeSelf && !g.menuPausaUI.activeSelf && !g.decideMenuUI.activeSelf;
        // Restart and menu work from the pause menu, or once the decide menu's menu button is
        // visible.
        Func<bool> decided = () => g.menuPausaUI.activeSelf || g.menuButton.activeInHierarchy;
        Action[] presses = { () => g.SVerde(), () => g.SAzul(), () => g.SRojo(), () => g.SAmarillo(), () => g.SMorado() };
        clicks = new Dictionary<string, (Func<bool>, Action)>
        {
            ["pause"] = (() => g.bpausaUI.image.enabled && !g.menuPausaUI.activeSelf && !g.decideMenuUI.activeSelf, () => g.menuPausa()),
            ["resume"] = (() => g.menuPausaUI.activeSelf, () => g.resumirr()),
            ["life"] = (() => g.continuaButton2.activeInHierarchy, () => { g.ContinuarRef(); life.fullcont(); }),
            ["watch"] = (() => g.continuaButton.activeInHierarchy, () => { g.showVideoAnuncioRef(); video.fullcont(); }),
            ["restart"] = (decided, () => g.reiniciar()),
            ["menu"] = (decided, () => g.mainMenu()),
            ["heart"] = (() => heart.activeInHierarchy, corazon.masVidas),
        };
        for (int i = 0; i < 5; i++)
        {
            GameObject panel = panels[i];
            clicks[colores[i]] = (() => panel.activeInHierarchy && free(), presses[i]);
        }
    }

    // Each continue button carries its countdown, with its bar and the decide menu's menu button.
    static continua Countdown(GameObject button, GameObject menuButton)
    {
        continua c = button.AddComponent<continua>();
        // These fields are set before Fill, so Fill keeps them.
        c.continuar = button;
        c.menuButton = menuButton;
        Fill(c);
        return c;
    }

    static T Script<T>() where T : MonoBehaviour
    {
        // The holder object is named after the type and marked quiet, so the script itself never
        // shows on the screen.
        return Quiet(new GameObject(typeof(T).Name)).AddComponent<T>();
    }

    // Gives each unset public field of a script a new object named after the field, lying on the
    // script's object, with the component that the field asks for.
    static void Fill(MonoBehaviour script)
    {
        // Only public instance fields are filled. Fields of other types, such as numbers or
        // arrays, are left unset.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            bool isObject = f.FieldType == typeof(GameObject);
            // A field is skipped if it is already set, or if its type is neither GameObject nor a
            // Component.
            if (f.GetValue(script) != null || !isObject && !typeof(Component).IsAssignableFrom(f.FieldType)) continue;
            GameObject o = new GameObject(f.Name) { parent = script.gameObject };
            if (isObject)
            {
                f.SetValue(script, o);
                continue;
            }
            Component c = o.AddComponent(f.FieldType);
            f.SetValue(script, c);
            if (c is AudioSource) Quiet(o);
            // Shown and the pause guard read button.image, so each Button gets an Image.
            if (c is Button b) b.image = o.AddComponent<Image>();
            // A nested script's own fields are filled in turn, on objects that lie on the nested
            // script's object.
            if (c is MonoBehaviour m) Fill(m);
        }
    }

    static GameObject Quiet(params GameObject[] objects)
    {
        quiet.UnionWith(objects);
        // Needs at least one object, and returns the first one so the call can be chained.
        return objects[0];
    }

    static GameObject Go(object item)
    {
        // The item must be a GameObject or a Component; anything else throws an
        // InvalidCastException.
        return item as GameObject ?? ((Component)item).gameObject;
    }

    static void Under(object panel, params object[] items)
    {
        // The stub's activeInHierarchy reads parent, so these items show only while the panel is
        // active.
        foreach (object item in items) Go(item).parent = Go(panel);
    }

    static void Hide(params object[] items)
    {
        foreach (object item in items) Go(item).SetActive(false);
    }
}
