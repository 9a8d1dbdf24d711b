using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: the tests run one at a time, each on a fresh host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Host.Reset();
        Console.SetOut(output);
    }

    // Builds the scene as the example does; its first frame runs unless the test sets it up first.
    protected static T Open<T>(string scene, bool run = true) where T : MonoBehaviour
    {
        var script = (T)Scenes.Start(scene);
        if (run) Host.Frame();
        return script;
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Scenes.Command(command);
    }

    protected string Output => output.ToString();

    protected bool Printed(string line) => Output.Contains(line + Environment.NewLine);

    protected void ClearOutput() => output.GetStringBuilder().Clear();

    protected static Transform Place(string name) => GameObject.Find(name).transform;
}
