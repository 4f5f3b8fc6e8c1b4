// The engine's part in the game: starts it in StartScene and turns typed commands into taps,
// touches, the physics' messages and the phone's events, running one frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Makes the prefabs and scenes and loads the first scene.</summary>
    public static void Start()
    {
        // Scenes.Register gives the name StartScene its builder, so it has to run before the load
        // below.
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel("StartScene");
    }

    /// <summary>
    /// With the invariant culture, "0.5" parses the same under any machine locale; text that is not
    /// a number throws FormatException, which Run turns into an unknown command.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Prints one line and returns null when no object has the name, so each caller stops on a null
    /// result.
    /// </summary>
    static GameObject Named(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("No object named " + name);
        return go;
    }

    /// <summary>Runs one command; every command but wait is followed by one frame. An unknown command
    /// or name prints one line and changes nothing.</summary>
    public static void Run(string line)
    {
        // Runs of spaces make no empty words, so a blank or all-space line returns here with no
        // frame.
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        bool known = true;
        try
        {
            // The key pairs the command with its word count: "touch Horizontal Axis 0.5" gives
            // "touch/4", and a command with the wrong number of words falls to default.
            switch (w[0] + "/" + w.Length)
            {
                case "tap/2":
                case "tap/3":
                    // An optional third word becomes one int argument, and Tap only calls a
                    // handler whose parameter count matches.
                    known = Tap(w[1], w.Length == 3 ? new object[] { int.Parse(w[2]) } : new object[0]);
                    break;
                case "wait/2":
                    Engine.Wait(Number(w[1]));
                    // Returning here skips the frame at the end of Run.
                    return;
                case "drive/3":
                case "drive/4":
                    // Only x and z are given, with y at 0, and the speed is 0 when left out.
                    known = Drive(new Vector3(Number(w[1]), 0, Number(w[2])), w.Length == 4 ? Number(w[3]) : 0);
                    break;
                case "enter/3":
                case "leave/3":
                    known = Trigger(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", w[1], w[2]);
                    break;
                case "hit/3":
                    known = Hit(w[1], w[2]);
                    break;
                case "touch/3":
                case "touch/4":
                    // Every word between the command and the last forms the axis name: for "touch
                    // Horizontal Axis 0.5" the join takes 2 words from index 1, giving "Horizontal
                    // Axis", and the value is 0.5.
                    ETCInput.SetAxis(string.Join(" ", w, 1, w.Length - 2), Number(w[w.Length - 1]));
                    break;
                case "press/2":
                    ETCInput.Press(w[1]);
                    break;
                case "app/2":
                    if (w[1] == "quit") Application.Quit();
                    else if (w[1] == "pause" || w[1] == "resume") Engine.Broadcast("OnApplicationPause", w[1] == "pause");
                    else known = Unknown(line);
                    break;
                case "show/1":
                    Show();
                    break;
                default:
                    known = Unknown(line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
            known = Unknown(line);
        }
        // No frame runs after an unknown command or once the engine reports that it has quit.
        if (known && !Engine.HasQuit) Engine.Frame();
    }

    static bool Unknown(string line)
    {
        Console.WriteLine("Unknown command: " + line);
        return false;
    }

    static bool Tap(string handler, object[] args)
    {
        // Several buttons can share a handler, as both New Game buttons do; only the first whose
        // method takes as many parameters as were given is invoked.
        foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.handler == handler))
        {
            MethodInfo m = b.script.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance);
            if (m.GetParameters().Length != args.Length) continue;
            try
            {
                m.Invoke(b.script, args);
            }
            catch (TargetInvocationException e)
            {
                // A handler that throws is printed but still counts as tapped, so the frame still
                // runs.
                Console.WriteLine("Exception in " + handler + ": " + e.InnerException);
            }
            return true;
        }
        Console.WriteLine("No button for " + handler);
        return false;
    }

    static bool Drive(Vector3 to, float speed)
    {
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        if (truck == null)
        {
            Console.WriteLine("No truck to drive");
            return false;
        }
        Vector3 way = to - truck.transform.position;
        // A move of 0.01 or less keeps the old heading rather than turning toward a near-zero
        // direction.
        if (Vector3.Distance(to, truck.transform.position) > 0.01f) truck.transform.rotation = Quaternion.LookRotation(way);
        truck.transform.position = to;
        truck.GetComponent<RCCCarControllerV2>().speed = speed;
        return true;
    }

    static bool Trigger(string message, string triggerName, string objectName)
    {
        // The second name is looked up only when the first is found, so a missing trigger prints
        // one line, not two.
        GameObject trigger = Named(triggerName), other = trigger ? Named(objectName) : null;
        if (other == null) return false;
        // The trigger gets the message once per collider on the object and its children, which is
        // three for a truck built in Scenes.
        foreach (Collider c in other.GetComponentsInChildren<Collider>()) Engine.Send(trigger, message, c);
        return true;
    }

    static bool Hit(string objectName, string otherName)
    {
        GameObject hit = Named(objectName), other = hit ? Named(otherName) : null;
        if (other == null) return false;
        // As the physics does, the message goes to the object that holds the rigidbody.
        Rigidbody body = hit.transform.GetComponentInParent<Rigidbody>();
        // thisCollider is the hit object's own collider, null when it has none, and gameObject is
        // the other object.
        var collision = new Collision { gameObject = other, contacts = new[] { new ContactPoint { thisCollider = hit.GetComponent<Collider>() } } };
        Engine.Send(body ? body.gameObject : hit, "OnCollisionEnter", collision);
        return true;
    }

    /// <summary>False under a CanvasGroup whose alpha is 0, as the HUD while the map is open.</summary>
    static bool OnScreen(Component c)
    {
        CanvasGroup group = c.GetComponentInParent<CanvasGroup>();
        // With no CanvasGroup above, the component counts as on screen.
        return group == null || group.alpha > 0;
    }

    static void Show()
    {
        Console.WriteLine("Scene: " + Engine.SceneName);
        // Any transform whose name contains Panel is listed, such as MissionPanel or PanelPFree.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.Contains("Panel") && OnScreen(t)))
            Console.WriteLine("Panel: " + t.name);
        // Disabled texts are left out, such as AddMoney while it is disabled.
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && OnScreen(t)))
            Console.WriteLine(text.name + ": " + text.text);
    }
}
