/*
 * Turns each console command into a tap, a button press or a wait on MainScene, then prints a diff
 * of the screen. The diff relies on the dictionary shown, which keeps, for each active object and
 * each of six kinds of visible content, the text that was printed last. ShowChanges builds a fresh
 * snapshot, compares it with shown, and then replaces shown with it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The start: builds the scene, then reads commands from standard input, one a line, until the input
// ends or the game quits, and after each one prints what changed on the screen.
Console.OutputEncoding = System.Text.Encoding.UTF8;
MainScene scene = new MainScene();
// Wait(0) still runs one frame, because Wait never runs fewer than one, so a frame has passed
// before the first screen is printed.
scene.Wait(0);
Dictionary<(GameObject, int), string> shown = new Dictionary<(GameObject, int), string>();
ShowChanges();
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
    // Splitting drops the empty words, so a blank or all-space line gives zero words and is
    // skipped without an echo.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line);
    if (words[0] == "tap" && words.Length == 3) scene.Tap(Number(words[1]), Number(words[2]));
    else if (words[0] == "press" && words.Length >= 2)
    {
        // N counts from 1 among the active, interactable buttons of that name, so "press Yes 2"
        // clicks the second one.
        if (!scene.Press(words[1], words.Length > 2 ? int.Parse(words[2]) : 1)) Console.WriteLine("no active button " + words[1]);
    }
    else if (words[0] == "wait" && words.Length == 2) scene.Wait(Number(words[1]));
    else Console.WriteLine("commands: tap X Y | press NAME [N] | wait SECONDS");
    ShowChanges();
}

// The invariant culture makes "0.5" read the same whatever the machine's locale is.
static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

// Prints each screen line that is new or changed, and "- line" for one that went away.
void ShowChanges()
{
    Dictionary<(GameObject, int), string> now = new Dictionary<(GameObject, int), string>();
    foreach (GameObject obj in Host.Objects)
    {
        if (!obj.activeInHierarchy) continue;
        // Each key's slot is the position in this array, so a Text and a Button on one object are
        // tracked as two separate lines; a null slot is not shown.
        string[] lines =
        {
            obj.GetComponent<Text>() is Text text ? obj.name + ": " + text.text : null,
            obj.GetComponent<TextMesh>() is TextMesh mesh ? obj.name + ": " + mesh.text : null,
            obj.GetComponent<Button>() is Button button ? "[" + obj.name + "]" + (button.interactable ? "" : " off") : null,
            obj.GetComponent<Image>() is Image image && image.enabled && image.sprite != null ? obj.name + ": " + image.sprite.name : null,
            obj.GetComponent<SpriteRenderer>() is SpriteRenderer renderer && renderer.sprite != null ? obj.name + ": " + renderer.sprite.name : null,
            obj.GetComponent<Animator>() is Animator animator && animator.LastTrigger != null ? obj.name + " animation: " + animator.LastTrigger : null,
        };
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == null) continue;
            now[(obj, i)] = lines[i];
            if (!shown.TryGetValue((obj, i), out string before) || before != lines[i]) Console.WriteLine(lines[i]);
        }
    }
    // A key missing from now means the object went inactive or lost that content since the last
    // print, so its old line is printed with a dash.
    foreach (KeyValuePair<(GameObject, int), string> old in shown)
    {
        if (!now.ContainsKey(old.Key)) Console.WriteLine("- " + old.Value);
    }
    shown = now;
}
