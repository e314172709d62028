// The start: builds the scene and runs the engine stand-in's frame loop on typed commands, one a
// line: look, press [LABEL], type N TEXT, click NAME, key NAME, wait SECONDS, quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Engine.Load keeps Scene.Build so that Application.LoadLevel can rebuild the scene later,
        // and it sends Main and then Start to every script before the first command is read.
        Engine.Load(Scene.Build);
        string line;
        // The loop stops when a script calls Application.Quit, which sets Engine.Quit, or when
        // input ends and ReadLine gives null.
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps the rest of the line whole, so "type 1 my
            // name" gives the argument "1 my name".
            var words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                // A blank line is skipped and runs no frame.
                case "":
                    continue;
                case "quit":
                    return;
                case "look":
                    // One frame runs first, so Drawn holds what the scripts draw now and not what
                    // they drew before the last command.
                    Engine.Frame();
                    Console.Write(Look());
                    break;
                case "press":
                    // Typed labels write a line break as backslash-n, as in "press
                    // 7'th\nCard\nTrump", and here it becomes a real break to match the scripts'
                    // text.
                    string label = arg.Replace("\\n", "\n");
                    Engine.Press(label);
                    Engine.Frame();
                    // This check runs after the press has been handled. Drawn stores breaks
                    // escaped as backslash-n, so it compares against the raw arg. Lines marked
                    // "(disabled)" never match.
                    if (!Engine.Drawn.Any(d => d.TrimStart() == "button \"" + arg + "\""))
                        Console.WriteLine("no enabled button \"" + arg + "\"");
                    break;
                case "type":
                    var field = arg.Split(' ', 2);
                    // N counts the TextField calls of a frame from 1. A missing text types an
                    // empty string, and a non-numeric N makes int.Parse throw.
                    Engine.Type(int.Parse(field[0]), field.Length > 1 ? field[1] : string.Empty);
                    Engine.Frame();
                    break;
                case "click":
                    if (!Engine.Click(arg))
                        Console.WriteLine("no object \"" + arg + "\"");
                    Engine.Frame();
                    break;
                case "key":
                    Engine.Key(arg);
                    Engine.Frame();
                    break;
                case "wait":
                    // Wait runs its own frames, at least one, round(seconds / 0.02) of them: "wait
                    // 1" runs 50. So no extra Frame call follows.
                    Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                default:
                    Console.WriteLine("commands: look, press [LABEL], type N TEXT, click NAME, key NAME, wait SECONDS, quit");
                    break;
            }
        }
    }

    // What the last frame drew, each card's sprite, sorting order and position, the other
    // objects, and the sounds played since the last look.
    public static string Look()
    {
        var text = new System.Text.StringBuilder("drawn:\n");
        foreach (var item in Engine.Drawn)
            text.Append("  ").Append(item).Append('\n');
        text.Append("cards (sprite, sorting order, position):\n");
        // Cards are the only objects with a parent (Play Card), so this lists them in sorting
        // order.
        foreach (var card in Engine.Objects.Where(o => o.transform.parent != null).OrderBy(o => o.GetComponent<SpriteRenderer>().sortingOrder))
        {
            var face = card.GetComponent<SpriteRenderer>();
            text.Append($"  {card.name,-4}{face.sprite.name,-6}{face.sortingOrder,4}  {card.transform.position}\n");
        }
        text.Append("objects:\n");
        foreach (var other in Engine.Objects.Where(o => o.transform.parent == null && o.GetComponent<SpriteRenderer>() != null))
        {
            var shown = other.GetComponent<SpriteRenderer>();
            var turn = other.transform.rotation;
            // For a turn about z alone, z = sin(θ/2) and w = cos(θ/2), so twice atan2 gives θ.
            // Euler(0, 0, 90) gives z = w ≈ 0.707, which prints as 90.
            double angle = Math.Round(2 * Math.Atan2(turn.z, turn.w) * 180 / Math.PI);
            // A disabled renderer prints "hidden", and a missing sprite prints as an empty name.
            text.Append($"  {other.name}: {(shown.enabled ? shown.sprite?.name : "hidden")} at {other.transform.position}{(angle != 0 ? $" turned {angle}" : "")}\n");
        }
        // TakeSounds empties the list, so each look shows only the sounds played since the one
        // before.
        text.Append("sounds: ").Append(string.Join(", ", Engine.TakeSounds())).Append('\n');
        return text.ToString();
    }
}
