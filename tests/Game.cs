using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test from a clean engine, empty PlayerPrefs and the game's statics at their
// defaults (as a new run of the player has them), then loads a scene as Host builds it.
public static class Game
{
    public static readonly List<string> Log = new List<string>();

    public static void Start(string scene = "Main", System.Action prefs = null)
    {
        foreach (var field in typeof(Manager).Assembly.GetTypes()
                     .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                     .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.ContainsGenericParameters))
            field.SetValue(null, field.FieldType.IsValueType ? System.Activator.CreateInstance(field.FieldType) : null);
        Engine.Reset();
        RewardBasedVideoAd.Reset();
        Random.InitState(1);
        prefs?.Invoke();
        Log.Clear();
        Engine.Output = Log.Add;
        Scenes.Start(scene);
        Engine.Frame();
    }

    public static void Run(float seconds)
    {
        float end = Time.time + seconds;
        while (Time.time < end && !Engine.Quitting) Engine.Frame();
    }

    public static void RunUntil(System.Func<bool> done, float maxSeconds)
    {
        float end = Time.time + maxSeconds;
        while (!done() && Time.time < end) Engine.Frame();
        Assert.True(done(), "condition not reached in " + maxSeconds + " game seconds");
    }

    // "Root/child/grandchild", inactive objects too, as the editor sees them.
    public static GameObject Obj(string path)
    {
        int slash = path.IndexOf('/');
        string name = slash < 0 ? path : path.Substring(0, slash);
        var root = Engine.Objects.First(g => g.transform.parent == null && g.name == name);
        return slash < 0 ? root : root.transform.Find(path.Substring(slash + 1)).gameObject;
    }

    public static T Get<T>(string path) => Obj(path).GetComponent<T>();

    public static DataController Data => DataController.Instance;
    public static Manager Manager => Manager.Instance;
    public static int Errors => Engine.ErrorCount;
}
