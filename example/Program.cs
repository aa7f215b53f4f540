/*
 * Runs the game from the console. It points PlayerPrefs at a text file, registers the scene
 * builders, loads the first scene through Player, then reads one command per line and passes it to
 * Player. The loop stops when input ends, a quit command arrives or Player.quit is set. Each line
 * splits into a command word and at most one remaining argument.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The host's part of the Unity player: loads the first scene and plays from typed commands, one a line.
PlayerPrefs.path = "playerprefs.txt";
Scenes.Register();
Player.Load(Scenes.First);
string line;
while (!Player.quit && (line = Console.ReadLine()) != null)
{
    // Split with a count of 2 keeps spaces inside the argument, so "click Play Again" asks for a
    // button named "Play Again". A blank line trims to "" and falls to the empty case.
    string[] words = line.Trim().Split(' ', 2);
    switch (words[0])
    {
        case "tap":
            Player.Tap();
            break;
        case "back":
            Player.Back();
            break;
        case "click":
            if (words.Length < 2 || !Player.Click(words[1]))
            {
                Console.WriteLine("no active button " + (words.Length < 2 ? "named" : words[1]));
            }
            break;
        case "wait":
            // The invariant culture makes "0.5" read as half a second whatever the machine's
            // locale.
            if (words.Length < 2 || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
            {
                Console.WriteLine("wait takes seconds");
                break;
            }
            Player.Wait(seconds);
            break;
        case "show":
            Console.WriteLine("scene " + Player.scene);
            foreach (GameObject o in Player.activeObjects)
            {
                Text text = o.GetComponent<Text>();
                Image image = o.GetComponent<Image>();
                Console.WriteLine("  " + o.name + (text != null && text.enabled ? " text=" + text.text : "")
                    + (image?.overrideSprite != null ? " sprite=" + image.overrideSprite.name : "")
                    + " z=" + Math.Round(o.transform.rotation.eulerAngles.z));
            }
            break;
        case "quit":
            return;
        case "":
            break;
        default:
            Console.WriteLine("unknown command " + words[0]);
            break;
    }
}
if (Player.quit)
{
    Console.WriteLine("the game quit");
}
