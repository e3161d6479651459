// The start: plays the host's part. It registers the two scenes, loads the menu, and runs the commands read from
// standard input, one a line: OBJECT METHOD [VALUE] (a tap or a message from the engine or the Android wrapper),
// click NAME, key K and wait SECONDS. Each is followed by one frame, then what changed is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var before = Snapshot();
// A scene load reports what changed up to it, then the changes are counted from the scene just built.
Engine.SceneLoaded += index =>
{
    Report(before);
    Console.WriteLine($"  scene {index} loaded");
    before = Snapshot();
};
Scenes.Register();
SceneManager.LoadScene(0);
Frame();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    before = Snapshot();
    var why = Run(words);
    if (why != null) Console.WriteLine("  " + why);
    else Frame();
}

string Run(string[] words)
{
    if (words.Length == 2 && words[0] == "wait")
    {
        if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return "wait takes seconds";
        Engine.Run(seconds);
        return null;
    }
    if (words.Length == 2 && words[0] == "key")
    {
        if (!Enum.TryParse<KeyCode>(words[1], true, out var key)) return "no key " + words[1];
        Input.Press(key);
        return null;
    }
    if (words.Length == 2 && words[0] == "click")
    {
        var button = GameObject.Find(words[1])?.GetComponent<Button>();
        if (button == null) return "no button " + words[1];
        EventSystem.current.SetSelectedGameObject(button.gameObject);
        button.onClick.Invoke();
        return null;
    }
    if (words.Length < 2) return "expected OBJECT METHOD [VALUE], click NAME, key K or wait SECONDS";
    var target = GameObject.Find(words[0]);
    if (target == null) return "no object " + words[0];
    var method = words[1];
    // Only the store or the ad network sends these; here they answer unpaid.
    if (method.StartsWith("Give") || method.EndsWith("CallBack") || method.EndsWith("Callback") || method == "DoublecashGiver")
    {
        return $"the store answered unpaid: {method} is sent only by the store or the ad network";
    }
    target.SendMessage(method, words.Length > 2 ? words[2] : null);
    return null;
}

// Runs one frame and reports what changed. A load the command asked is applied as the frame begins, so the new
// scene's scripts start in it.
void Frame()
{
    Engine.Step();
    Report(before);
}

(Dictionary<GameObject, bool>, Dictionary<Text, string>, Dictionary<string, object>) Snapshot() => (
    Engine.Objects.ToDictionary(o => o, o => o.activeSelf),
    Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).ToDictionary(t => t, t => t.text),
    PlayerPrefs.All);

void Report((Dictionary<GameObject, bool> active, Dictionary<Text, string> texts, Dictionary<string, object> saved) before)
{
    var objects = Engine.Objects.Where(before.active.ContainsKey).ToArray();
    var on = objects.Where(o => o.activeSelf && !before.active[o]).Select(o => o.name).ToArray();
    var off = objects.Where(o => !o.activeSelf && before.active[o]).Select(o => o.name).ToArray();
    if (on.Length > 0) Console.WriteLine("  on: " + string.Join(", ", on));
    if (off.Length > 0) Console.WriteLine("  off: " + string.Join(", ", off));
    foreach (var text in objects.Select(o => o.GetComponent<Text>()).Where(t => t != null))
    {
        if (before.texts.TryGetValue(text, out var old) && old != text.text) Console.WriteLine($"  {text.gameObject.name}: \"{old}\" -> \"{text.text}\"");
    }
    foreach (var (key, value) in PlayerPrefs.All)
    {
        if (!before.saved.TryGetValue(key, out var old) || !old.Equals(value)) Console.WriteLine($"  saved {key} = {Convert.ToString(value, CultureInfo.InvariantCulture)}");
    }
}
