// Does Unity's part for the game's scripts: builds each scene as its scene file would, and acts on
// the example's commands (see README.md). The tests build and drive their scenes here too.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The build's scene list; the last two are not part of this program.
    static readonly string[] list = { "Main", "Menu", "Milestone", "CarSelection", "Help" };

    // Builds the scene and returns its script; the caller runs its first frame.
    public static MonoBehaviour Start(string name)
    {
        Host.scenes = list;
        Host.OnLoad = scene => Build(scene);
        return Build(name);
    }

    static MonoBehaviour Build(string name)
    {
        Application.loadedLevel = Array.IndexOf(list, name);
        var scripts = name == "Main" ? new[] { typeof(Main), typeof(Audio_Vizualization) }
            : name == "Menu" ? new[] { typeof(MenuSystem) }
            : name == "Milestone" ? new[] { typeof(MenuControl) } : null;
        if (scripts == null)
        {
            Console.WriteLine(name + " is not part of this program");
            return null;
        }
        foreach (var tag in new[] { "audio_Music", "audio_Button", "Google" })
        {
            Thing(tag).tag = tag;
        }
        if (name == "Menu")
        {
            Thing("DoNotDistroy");
        }
        return scripts.Select(Place).ToArray()[0];
    }

    // The script on an object of its own name, each public field filled with an object or asset named after it.
    static MonoBehaviour Place(Type type)
    {
        var script = new GameObject(type.Name).AddComponent(type);
        foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            string n = field.Name;
            object value = field.FieldType.Name switch
            {
                "GameObject" => Thing(n),
                "GameObject[]" => Enumerable.Range(0, 4).Select(i => Thing(n + i, n != "trailParticle")).ToArray(),
                "Sprite" => new Sprite { name = n },
                "Sprite[]" => new[] { new Sprite { name = n + 0 }, new Sprite { name = n + 1 } },
                "Material" => new Material { name = n },
                "Service" => new GameObject(n).AddComponent<Service>(),
                _ => null,
            };
            if (value != null)
            {
                field.SetValue(script, value);
            }
        }
        return (MonoBehaviour)script;
    }

    static GameObject Thing(string name, bool active = true)
    {
        var thing = new GameObject(name) { activeSelf = active };
        thing.AddComponent<AudioSource>();
        thing.AddComponent<Animator>();
        thing.AddComponent<Image>();
        return thing;
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var rest = words.Skip(1).ToArray();
        switch (words[0])
        {
            case "tap":
                Host.Frame(TouchPhase.Began);
                Host.Frame(TouchPhase.Ended);
                break;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(rest[0]) * 60); i > 0; i--) Host.Frame();
                break;
            case "spectrum":
                Host.spectrum = rest.Select(float.Parse).ToArray();
                break;
            case "show":
                var o = Host.objects.FirstOrDefault(x => x.name == rest[0]);
                Console.WriteLine(o == null ? "no " + rest[0] : $"{o.name} active {o.activeSelf} position {o.transform.position} scale {o.transform.localScale}");
                break;
            default:
                Click(words[0], rest);
                break;
        }
    }

    // A button of the scene's script: the click, then the frame it happens in.
    static void Click(string method, string[] args)
    {
        var button = Host.objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Where(b => b.GetType().Assembly == typeof(Main).Assembly)
            .Select(b => (script: b, method: b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
            .FirstOrDefault(b => b.method != null);
        if (button.method == null)
        {
            Console.WriteLine("no button " + method);
            return;
        }
        var parameters = button.method.GetParameters();
        button.method.Invoke(button.script, parameters.Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
        Host.Frame();
    }
}
