// The player program: does the Unity player's part on the engine stand-in. It starts the game at
// Splash (build index 0), runs frames and turns typed commands into the taps and trigger hits a
// player makes. One command a line; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Each simulated frame lasts 0.02 s of real time, so wait 1 runs Math.Round(1 / 0.02) = 50
    /// frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    /// <summary>
    /// Stops at the end of input or once a script has called Application.Quit. The quit flag is
    /// tested before each read, so no line after the quitting command is read.
    /// </summary>
    public static void Main()
    {
        // The first scene is built before any command is read, so commands always act on a loaded
        // scene.
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Execute(line);
    }

    public static void Start()
    {
        // Reset comes first, so objects, routines and saved PlayerPrefs from an earlier start do
        // not carry over.
        Engine.Reset();
        // Register clears the builders before adding them again, so calling Start a second time
        // does not list each scene twice.
        Scenes.Register();
        // Index 0 is Splash because Register adds it first. LoadScene builds it at once and sends
        // Awake and OnEnable, while Start waits for the first frame.
        Engine.LoadScene(0);
    }

    /// <summary>
    /// Only click and wait run frames. The other commands change state between frames, and the
    /// EndFrame after them carries out any destroys and any scene load that the scripts they reach
    /// asked for.
    /// </summary>
    public static void Execute(string line)
    {
        // Split drops repeated spaces, so "show Btn  Play" looks for an object named "Btn Play".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are skipped without ending a frame.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // An object's name may hold spaces: it is the rest of the line, or for move the words
        // before the three numbers.
        string name = string.Join(" ", words.Skip(1).Take(words[0] == "move" ? words.Length - 4 : words.Length));
        // wait takes exactly one number in invariant culture, so "wait 1,5" matches no command and
        // is reported as unknown.
        if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            // DropHiddenZones runs after every frame of the wait, so a zone hidden partway through
            // is forgotten before the next frame.
            Engine.Run(seconds, FrameTime, DropHiddenZones);
            // Run's frames end themselves, so the EndFrame below is skipped.
            return;
        }
        // The tap runs inside one full frame, after Start and before Update. For example, "click
        // Level_Selection SelectLevel 2" passes the int 2. For move, the last three words are x, y
        // and z, so "move Car 1 0 2 3" places "Car 1" at (0, 2, 3).
        if (words[0] == "click" && (words.Length == 3 || words.Length == 4)) Engine.Frame(FrameTime, () => Click(words[1], words[2], words.Length == 4 ? Argument(words[3]) : null));
        else if ((words[0] == "enter" || words[0] == "leave") && words.Length > 1) Trigger(name, words[0] == "enter");
        else if (words[0] == "move" && words.Length > 4) { if (Named(name) is GameObject moved) moved.transform.position = new Vector3(Number(words[^3]), Number(words[^2]), Number(words[^1])); }
        else if (words[0] == "show" && words.Length > 1) { if (Named(name) is GameObject shown) Say(Describe(shown)); }
        else if (words[0] == "settings" && words.Length == 1) Settings();
        else if (words[0] == "prefs" && words.Length == 1)
            foreach (KeyValuePair<string, int> pref in PlayerPrefs.All) Say(pref.Key + " = " + pref.Value);
        else Say("unknown command: " + line.Trim());
        // Carries out the destroys and any scene load that the command's effects queued, as at the
        // end of a Unity frame.
        Engine.EndFrame();
        // A zone that the command hid leaves the inside set, so a later enter on it counts as a
        // new entry.
        DropHiddenZones();
    }

    /// <summary>The zones the car is inside: from enter until leave, or until hidden or destroyed.</summary>
    static readonly HashSet<GameObject> inside = new HashSet<GameObject>();

    /// <summary>
    /// Trigger refuses an inactive zone before it checks this set, so without this step a hidden
    /// zone could never be left and would stay counted as inside.
    /// </summary>
    static void DropHiddenZones() { inside.RemoveWhere(zone => !zone.activeInHierarchy); }

    /// <summary>
    /// Player output and the scripts' print and Debug.Log share Engine.Out, so they appear in order
    /// on one writer.
    /// </summary>
    static void Say(string text) { Engine.Out.WriteLine(text); }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Tries int before float, so "2" becomes int 2 and "2.5" becomes float 2.5; anything else
    /// stays a string. Engine.Call later converts a number to a primitive parameter's type.
    /// </summary>
    static object Argument(string word)
    {
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole)) return whole;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float real)) return real;
        return word;
    }

    /// <summary>The object of that name, an active one first; inactive ones are found too.</summary>
    static GameObject Named(string name)
    {
        // OrderBy is a stable sort, so the first active object in scene order wins. An inactive
        // one is picked only when no active object has the name.
        GameObject found = Engine.SceneObjects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
        // Callers test the result for null; the message has already been printed.
        if (found == null) Say("no object named " + name);
        return found;
    }

    /// <summary>A tap on a button whose OnClick calls METHOD on the scripts of the active object.</summary>
    static void Click(string name, string method, object argument)
    {
        // The buttons the layout records for this call: all hidden or not interactable refuse it.
        OnClick[] buttons = Engine.SceneObjects.Select(o => o.GetComponent<OnClick>()).Where(b => b != null && b.target == name && b.method == method && Text(b.argument) == Text(argument)).ToArray();
        // A tap is refused only when at least one recorded button matches and every match is
        // hidden or not interactable. A button with no Button component counts as interactable,
        // and a call that no button records goes straight to the scripts.
        if (buttons.Length > 0 && buttons.All(b => !b.gameObject.activeInHierarchy || !(b.GetComponent<Button>()?.interactable ?? true)))
        {
            Say("every button calling " + name + " " + method + (argument == null ? "" : " " + argument) + " is hidden or not interactable: nothing happens");
            return;
        }
        // Engine.Call picks the method by its parameter count, so args holds either nothing or the
        // one argument.
        object[] args = argument == null ? new object[0] : new[] { argument };
        // ToArray takes a copy because a called method may create or destroy objects and change
        // the list being walked.
        foreach (GameObject go in Engine.SceneObjects.Where(o => o.name == name && o.activeInHierarchy).ToArray())
        {
            // Only scripts with a public instance method of that name and argument count qualify.
            MonoBehaviour[] scripts = go.GetComponents<MonoBehaviour>()
                .Where(s => s.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(m => m.Name == method && m.GetParameters().Length == args.Length)).ToArray();
            foreach (MonoBehaviour script in scripts) Engine.Call(script, method, args);
            // Stops at the first object with at least one such script. Every matching script on
            // that object gets the call; later objects of the same name get none.
            if (scripts.Length > 0) return;
        }
        // Reached when no active object of that name has a matching script.
        Say("no active object " + name + " with a script that has " + method);
    }

    /// <summary>The active car tagged Player drives into or out of the object's trigger: the message
    /// goes to the scripts on both sides.</summary>
    static void Trigger(string name, bool enter)
    {
        GameObject zone = Named(name);
        // The first active object tagged Player, in scene order, is taken as the car.
        GameObject car = Engine.SceneObjects.FirstOrDefault(o => o.tag == "Player" && o.activeInHierarchy);
        // Named has already reported a missing zone.
        if (zone == null) return;
        if (car == null)
        {
            Say("no active car tagged Player");
            return;
        }
        // The car may have no collider, in which case the zone's scripts receive null.
        Collider zoneCollider = zone.GetComponent<Collider>(), carCollider = car.GetComponent<Collider>();
        // An inactive zone is refused before the inside set is checked, which is why hidden zones
        // are dropped from that set.
        if (!zone.activeInHierarchy || zoneCollider == null || !zoneCollider.enabled)
        {
            Say(name + " is inactive or has no enabled collider: nothing happens");
            return;
        }
        // The set keeps enter and leave paired. Add fails when the car is already inside, Remove
        // fails when it is not, and a refused command changes nothing.
        if (enter ? !inside.Add(zone) : !inside.Remove(zone))
        {
            Say("the car is " + (enter ? "already" : "not") + " inside " + name + ": nothing happens");
            return;
        }
        string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
        // The car's scripts get the message first, then the zone's. Engine.Call skips any script
        // without a one-parameter method of that name.
        foreach (MonoBehaviour script in car.GetComponents<MonoBehaviour>()) Engine.Call(script, message, zoneCollider);
        foreach (MonoBehaviour script in zone.GetComponents<MonoBehaviour>()) Engine.Call(script, message, carCollider);
    }

    static string Describe(GameObject go)
    {
        // Shows activeSelf, with a note when it is true but a parent is hidden, since the object
        // then does not run.
        List<string> parts = new List<string> { "active " + go.activeSelf + (go.activeSelf && !go.activeInHierarchy ? " (a parent is hidden)" : ""), "position " + go.transform.position };
        // Each component adds one entry, for the first type it matches. The named scripts come
        // before the Behaviour branch so their field is shown instead of enabled; a component
        // matching no branch, such as OnClick, adds nothing.
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text text) parts.Add("text \"" + text.text + "\"");
            else if (c is Image image) parts.Add("fill " + image.fillAmount.ToString("F2", CultureInfo.InvariantCulture) + ", colour " + image.color + ", image " + (image.enabled ? "enabled" : "disabled"));
            else if (c is Button button) parts.Add("interactable " + button.interactable);
            else if (c is AudioSource audio) parts.Add("playing " + audio.isPlaying);
            else if (c is Light light) parts.Add("colour " + light.color);
            else if (c is Canvas canvas) parts.Add("sorting order " + canvas.sortingOrder);
            else if (c is Rigidbody body) parts.Add("kinematic " + body.isKinematic);
            else if (c is Collider collider) parts.Add("collider " + (collider.enabled ? "enabled" : "disabled"));
            else if (c is Animation animation) parts.Add("animation " + (animation.playing ?? "none"));
            else if (c is RCC_Camera rcc) parts.Add("playerCar " + NameOf(rcc.playerCar));
            else if (c is RCC_CameraOrbit orbit) parts.Add("target " + NameOf(orbit.target));
            else if (c is MapCanvasController map) parts.Add("playerTransform " + NameOf(map.playerTransform));
            else if (c is ColorPicker picker) parts.Add("receiver " + NameOf(picker.receiver));
            else if (c is RCC_CarControllerV3 controller) parts.Add("repairNow " + controller.repairNow);
            else if (c is Behaviour behaviour) parts.Add(c.GetType().Name + " " + (behaviour.enabled ? "enabled" : "disabled"));
        }
        return go.name + ": " + string.Join(", ", parts);
    }

    /// <summary>
    /// Convert.ToString gives an empty string for null, so a tap with no argument matches a button
    /// that records none. Int 2 and float 2 both give "2", so they match each other.
    /// </summary>
    static string Text(object argument) { return Convert.ToString(argument, CultureInfo.InvariantCulture); }

    static string NameOf(UnityEngine.Object o) { return o ? o.name : "none"; }

    /// <summary>What is engine-wide and would show on screen, one setting a line.</summary>
    static void Settings()
    {
        Say("skybox " + NameOf(RenderSettings.skybox));
        Say("sun " + (RenderSettings.sun ? RenderSettings.sun.name + " " + RenderSettings.sun.color : "none"));
        Say("ambient " + RenderSettings.ambientSkyColor);
        // timeScale also scales each frame's deltaTime, so at 0 game time stops while frames still
        // run.
        Say("timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        Say("volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
        Say("useAccelerometerForSteering " + RCC_Settings.instance.useAccelerometerForSteering);
        Say("useSteeringWheelForSteering " + RCC_Settings.instance.useSteeringWheelForSteering);
    }
}
