// The example's start: loads scene 0, then plays one typed command a line, each followed by one
// frame. The commands are listed in README.md.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public static class Commands
{
    /// <summary>
    /// LoadScene only records the index, so this Frame call is what builds scene 0 and gives its
    /// components their first Awake, Start and Update before any command is read.
    /// </summary>
    public static void Start()
    {
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    /// <summary>
    /// Runs one command and its frames; false once the command is quit.
    /// </summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped, so doubled spaces do no harm; a blank line gives no words,
        // FirstOrDefault is then null, and the null case just runs the one frame.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Each command is followed by this many frames; only "frames n" changes it, so "frames 0"
        // runs none and "frames 5" runs five.
        int frames = 1;
        switch (w.FirstOrDefault())
        {
            // Words after the member name are parsed as ints, so "tap Home LoadLevel 2" passes the
            // array {2}.
            case "tap": Tap(w[1], w[2], w.Skip(3).Select(int.Parse).ToArray()); break;
            case "frames": frames = int.Parse(w[1]); break;
            case "hit": ActiveCar().SendMessage("OnCollisionEnter", new Collision(GameObject.Find(w[1]))); break;
            case "enter": ActiveCar().SendMessage("OnTriggerEnter", GameObject.Find(w[1]).GetComponent<Collider>()); break;
            case "drag":
                // Each held step runs its own frame, and the release lands in the trailing frame
                // after the switch: "drag 1 0 10" runs ten held frames and then one where
                // Input.released is true, eleven in all.
                for (int i = 0; i < int.Parse(w[3]); i++)
                {
                    Input.mouseHeld = true;
                    Input.mouseX = float.Parse(w[1]);
                    Input.mouseY = float.Parse(w[2]);
                    Host.Frame();
                }
                Input.mouseHeld = false;
                Input.mouseX = Input.mouseY = 0;
                break;
            case "touches": Input.touches = new Touch[int.Parse(w[1])]; break;
            case "closead": InterstitialAd.CloseShown(); break;
            case "nofill": InterstitialAd.NoFill = w[1] == "on"; break;
            case "load": SceneManager.LoadScene(int.Parse(w[1])); break;
            case "show": Show(); break;
            case "quit": return false;
            case null: break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
        for (int i = 0; i < frames; i++)
            Host.Frame();
        return true;
    }

    /// <summary>
    /// A missing ActiveCar pref reads as 0, which gives Car0; GameObject.Find skips inactive
    /// objects.
    /// </summary>
    static GameObject ActiveCar() => GameObject.Find("Car" + PlayerPrefs.GetInt("ActiveCar"));

    /// <summary>
    /// A UI control: calls the public method of that name on the object or one of its components,
    /// or, for a control that sets a flag, the public field of that name.
    /// </summary>
    static void Tap(string name, string member, int[] values)
    {
        // Searches every live object, inactive ones too, unlike GameObject.Find, so an inactive
        // object can still be tapped.
        GameObject target = Host.Objects.First(o => o.name == name);
        // The GameObject is tried before its components, so its own methods such as SetActive win
        // over a component member of the same name.
        foreach (object part in target.components.Prepend<object>(target))
        {
            MethodInfo method = part.GetType().GetMethod(member);
            FieldInfo field = part.GetType().GetField(member);
            if (method != null)
            {
                // Each parameter takes the value at its index, converted to its type: "tap
                // ExitPanel SetActive 1" turns 1 into true and calls SetActive(true).
                method.Invoke(part, method.GetParameters().Select((p, i) => Convert.ChangeType(values[i], p.ParameterType)).ToArray());
                return;
            }
            if (field != null)
            {
                field.SetValue(part, Convert.ChangeType(values[0], field.FieldType));
                return;
            }
        }
        Console.WriteLine($"{name} has no {member}");
    }

    static void Show()
    {
        Console.WriteLine("scene " + Host.Scene);
        Console.WriteLine("active: " + string.Join(", ", Host.Objects.Where(o => o.activeSelf).Select(o => o.name)));
        // The Where uses Object's bool conversion to drop objects that have no Text.
        foreach (UnityEngine.UI.Text text in Host.Objects.Select(o => o.GetComponent<UnityEngine.UI.Text>()).Where(t => t))
            Console.WriteLine($"text {text.gameObject.name}: {text.text}");
        Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
        Console.WriteLine($"time scale {Time.timeScale}, audio paused {AudioListener.pause}");
        foreach (GameObject cam in Host.Objects.Where(o => o.name.EndsWith("Camera")))
            Console.WriteLine($"{cam.name} at {cam.transform.position} yaw {cam.transform.eulerAngles.y:F1}");
        foreach (Renderer r in Host.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Renderer>()).Where(r => r))
            Console.WriteLine($"colour {r.gameObject.name} {r.material.color}");
    }
}

public static class Program
{
    public static void Main()
    {
        Commands.Start();
        string line;
        // Stops at the end of input, or when Run returns false for quit.
        while ((line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
    }
}
