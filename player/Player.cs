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
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Execute(line);
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene(0);
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            Engine.Run(seconds, FrameTime);
            return;
        }
        GameObject target = words.Length > 1 && (words[0] == "move" || words[0] == "show") ? Named(words[1]) : null;
        if (words[0] == "click" && (words.Length == 3 || words.Length == 4)) Click(words[1], words[2], words.Length == 4 ? Argument(words[3]) : null);
        else if ((words[0] == "enter" || words[0] == "leave") && words.Length == 2) Trigger(words[1], words[0] == "enter");
        else if (words[0] == "move" && words.Length == 5) { if (target != null) target.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4])); }
        else if (words[0] == "show" && words.Length == 2) { if (target != null) Say(Describe(target)); }
        else if (words[0] == "prefs" && words.Length == 1)
            foreach (KeyValuePair<string, int> pref in PlayerPrefs.All) Say(pref.Key + " = " + pref.Value);
        else Say("unknown command: " + line.Trim());
        Engine.EndFrame();
    }

    static void Say(string text) { Engine.Out.WriteLine(text); }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static object Argument(string word)
    {
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole)) return whole;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float real)) return real;
        return word;
    }

    /// <summary>The object of that name, an active one first; inactive ones are found too.</summary>
    static GameObject Named(string name)
    {
        GameObject found = Engine.SceneObjects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (found == null) Say("no object named " + name);
        return found;
    }

    /// <summary>A tap on a button whose OnClick calls METHOD on the scripts of the active object.</summary>
    static void Click(string name, string method, object argument)
    {
        object[] args = argument == null ? new object[0] : new[] { argument };
        foreach (GameObject go in Engine.SceneObjects.Where(o => o.name == name && o.activeInHierarchy).ToArray())
        {
            MonoBehaviour[] scripts = go.GetComponents<MonoBehaviour>()
                .Where(s => s.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(m => m.Name == method && m.GetParameters().Length == args.Length)).ToArray();
            foreach (MonoBehaviour script in scripts) Engine.Call(script, method, args);
            if (scripts.Length > 0) return;
        }
        Say("no active object " + name + " with a script that has " + method);
    }

    /// <summary>The active car tagged Player drives into or out of the object's trigger: the message
    /// goes to the scripts on both sides.</summary>
    static void Trigger(string name, bool enter)
    {
        GameObject zone = Named(name);
        GameObject car = Engine.SceneObjects.FirstOrDefault(o => o.tag == "Player" && o.activeInHierarchy);
        if (zone == null) return;
        if (car == null)
        {
            Say("no active car tagged Player");
            return;
        }
        Collider zoneCollider = zone.GetComponent<Collider>(), carCollider = car.GetComponent<Collider>();
        if (!zone.activeInHierarchy || zoneCollider == null || !zoneCollider.enabled)
        {
            Say(name + " is inactive or has no enabled collider: nothing happens");
            return;
        }
        string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
        foreach (MonoBehaviour script in car.GetComponents<MonoBehaviour>()) Engine.Call(script, message, zoneCollider);
        foreach (MonoBehaviour script in zone.GetComponents<MonoBehaviour>()) Engine.Call(script, message, carCollider);
    }

    static string Describe(GameObject go)
    {
        List<string> parts = new List<string> { "active " + go.activeSelf + (go.activeSelf && !go.activeInHierarchy ? " (a parent is hidden)" : ""), "position " + go.transform.position };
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
            else if (c is Behaviour behaviour) parts.Add(c.GetType().Name + " " + (behaviour.enabled ? "enabled" : "disabled"));
        }
        return go.name + ": " + string.Join(", ", parts);
    }
}
