// The host's part: plays what the Unity player does. It builds the Login scene, runs frames for
// the game seconds given (fast, not in real time), prints every log line and a status line every
// 10 game seconds, then quits, so OnApplicationQuit runs and PlayerPrefs are written to the file
// that IDLEGAME_PREFS names (default: idlegame.prefs.json in the temp folder, outside the repo).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60f;
        PlayerPrefs.FilePath = Environment.GetEnvironmentVariable("IDLEGAME_PREFS")
            ?? Path.Combine(Path.GetTempPath(), "idlegame.prefs.json");
        PlayerPrefs.Load();
        Scenes.Start();
        float nextStatus = 10f;
        string shown = "", lastPopup = null;
        while (Time.time < seconds && !Engine.Quitting)
        {
            Engine.Frame();
            string state = UnityEngine.Object.FindObjectOfType<GooglePlayService>()?.stateText.text ?? "";
            if (state.Length > shown.Length) Console.Write(state.Substring(shown.Length));
            shown = state;
            string popup = Scenes.AwayPopup();
            if (popup != null && popup != lastPopup) Console.WriteLine(popup);
            lastPopup = popup;
            if (Time.time >= nextStatus)
            {
                Console.WriteLine(Scenes.Status());
                nextStatus += 10f;
            }
        }
        Application.Quit();
        Console.WriteLine($"quit after {Time.time:F1} game seconds, {Engine.ErrorCount} errors");
        return Engine.ErrorCount == 0 ? 0 : 1;
    }
}
