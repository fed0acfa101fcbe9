using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene through the example's builders, on a fresh engine with StaticManager's statics
/// at their initial values, and runs it as the example does.
/// </summary>
static class Play
{
    // StaticManager's statics as they were before any test ran.
    static readonly Dictionary<FieldInfo, object> initial = typeof(StaticManager)
        .GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f, f => f.GetValue(null));

    public static void Scene(int level)
    {
        foreach (KeyValuePair<FieldInfo, object> field in initial)
        {
            field.Key.SetValue(null, field.Value);
        }
        Engine.Reset();
        Random.InitState(1);
        Engine.sceneBuilder = Scenes.Build;
        Engine.Load(level);
    }

    // Runs the example's commands, one a line, and returns what they said.
    public static string Run(string commands)
    {
        string said = "";
        foreach (string line in commands.Split('\n'))
        {
            said += Program.Run(line);
        }
        return said;
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static Vector3 At(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    // How many times the clip was started.
    public static int Sounds(string clip)
    {
        return Debug.lines.Count(l => l.StartsWith("Sound " + clip + " "));
    }
}
