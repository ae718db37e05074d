using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// Plays the game through the host as a player does: typed commands, and what the console shows.
static class Player
{
    static StringWriter output;
    // where the output stood after the last press or scene load that led to a pattern being shown
    static int mark;
    static readonly string[] presses = { "verde", "azul", "rojo", "amarillo", "morado", "life", "watch" };

    public static void Boot()
    {
        output = new StringWriter();
        Console.SetOut(output);
        Host.Boot();
        mark = 0;
    }

    // Runs the commands and returns what they printed.
    public static string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            int before = output.GetStringBuilder().Length;
            Host.Command(command);
            bool press = Array.IndexOf(presses, command) >= 0;
            string shown = Since(before);
            if (press && !shown.Contains("nothing to click")) mark = output.GetStringBuilder().Length;
            if (shown.Contains("[scene] ")) mark = before + shown.IndexOf("[scene] ");
        }
        return Since(start);
    }

    // What was printed from that position on, without copying all that came before.
    static string Since(int position)
    {
        return output.GetStringBuilder().ToString(position, output.GetStringBuilder().Length - position);
    }

    // Waits until the wall drops (and any bonus round is over) and returns the panels that lit
    // since the last press: the pattern to repeat.
    public static string[] Pattern()
    {
        Do("wait 0.1");
        for (int i = 0; i < 600 && (Host.Shown("freno") != null || Host.Shown("panelBonusUI") != null); i++) Do("wait 0.1");
        return Regex.Matches(Since(mark), @"\[anim\] (\w+) Pressed").Select(m => m.Groups[1].Value).ToArray();
    }

    // Repeats the next pattern rightly and returns it.
    public static string[] Round()
    {
        string[] pattern = Pattern();
        Do(pattern);
        return pattern;
    }

    // Presses a wrong colour on the next pattern and waits for the decide menu.
    public static string Lose()
    {
        return Do(Wrong(Pattern()[0]), "wait 0.6");
    }

    // Reloads the menu, as after a game, so that it reads what a test stored.
    public static void Menu()
    {
        UnityEngine.EngineHost.Load("mainMenu");
        Do("wait 0.05");
    }

    public static string Wrong(string colour)
    {
        return presses.Take(4).First(c => c != colour);
    }
}
