// The start: plays the Unity engine's part for the scripts in src/. It registers the scenes, loads
// Loading, then reads the player's actions from standard input, one a line, and passes each on to the
// scripts as the engine does, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("Loading");
        string line;
        while (!Engine.Quitted && (line = Console.ReadLine()) != null)
        {
            Play(line);
        }
    }

    /// <summary>Runs one action: frames N, tap SCRIPT METHOD, stick CONTROL AXIS VALUE, key NAME,
    /// enter SCRIPT OBJECT, hit SCRIPT OBJECT, show or gizmos.</summary>
    public static void Play(string line)
    {
        var words = line.Trim().Split(' ', 3);
        var rest = words.Length == 3 ? words[2].Split(' ') : new string[0];
        switch (words[0])
        {
            case "frames" when words.Length == 2 && int.TryParse(words[1], out int frames):
                for (int i = 0; i < frames; i++)
                {
                    Engine.Frame();
                }
                break;
            case "tap" when words.Length == 3:
                Script(words[1])?.gameObject.SendMessage(words[2]);
                break;
            case "stick" when rest.Length == 2 && float.TryParse(rest[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
                InputManager.SetAxis(words[1], rest[0], value);
                break;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key):
                Engine.HoldKey(key);
                break;
            case "enter" when words.Length == 3:
                var entering = Target(words[2]);
                if (entering && !entering.GetComponent<Collider>())
                {
                    Console.WriteLine(words[2] + " has no collider");
                }
                else if (entering)
                {
                    Script(words[1])?.gameObject.SendMessage("OnTriggerEnter", entering.GetComponent<Collider>());
                }
                break;
            case "hit" when words.Length == 3:
                var other = Target(words[2]);
                if (other != null)
                {
                    Script(words[1])?.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
                }
                break;
            case "show" when words.Length == 1:
                foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
                {
                    var parts = new object[] { o.name, o.transform.position, o.GetComponent<Animator>(), o.GetComponent<AudioSource>() };
                    Console.WriteLine(string.Join(" ", parts.Where(p => p != null)));
                }
                Console.WriteLine("time scale " + Time.timeScale);
                break;
            case "gizmos" when words.Length == 1:
                Engine.DrawGizmos();
                break;
            default:
                Console.WriteLine("unknown action: " + line);
                break;
        }
    }

    /// <summary>The active script of that class.</summary>
    private static MonoBehaviour Script(string name)
    {
        var type = typeof(GameManager).Assembly.GetType(name);
        var script = type != null && type.IsSubclassOf(typeof(MonoBehaviour)) ? Object.FindObjectOfType(type) as MonoBehaviour : null;
        if (script == null)
        {
            Console.WriteLine("no active script " + name);
        }
        return script;
    }

    /// <summary>The object of that name active in the scene.</summary>
    private static GameObject Target(string name)
    {
        var target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
        }
        return target;
    }
}
