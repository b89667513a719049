// The start: boots the game as Unity would (PreLoad, then grab) and reads one command a line from
// standard input: click NAME, key escape, wait SECONDS, grab NAME, call OBJECT.MEMBER [VALUE], show, quit.
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Scenes.Boot();
        Console.WriteLine("ready");
        string line;
        // The loop ends at the end of input, when ReadLine returns null, or once Engine.quit is
        // true before the next line is read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // At most three parts, so the third keeps its inner spaces: "call Label.text hello
            // world" gives "call", "Label.text" and "hello world".
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // A command missing its second word throws IndexOutOfRangeException here; it is
            // printed like any other error and the loop reads on.
            try
            {
                switch (words[0])
                {
                    case "click":
                        if (!Scenes.Click(words[1])) Console.WriteLine(words[1] + " is disabled");
                        break;
                    case "key":
                        if (words[1] != "escape") throw new ArgumentException("only escape is a key here");
                        Scenes.Key(KeyCode.Escape);
                        break;
                    case "wait":
                        // Invariant culture makes "0.5" parse with a dot whatever the machine's
                        // locale.
                        Scenes.Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case "grab":
                        Scenes.Grab(words[1]);
                        break;
                    case "call":
                        object result = Scenes.Call(words[1], words.Length > 2 ? words[2] : null);
                        if (result != null) Console.WriteLine(result);
                        break;
                    case "show":
                        foreach (string label in Scenes.Show()) Console.WriteLine(label);
                        break;
                    case "quit":
                        // Leaves Main at once, without running further frames.
                        return;
                    default:
                        throw new ArgumentException("unknown command " + words[0]);
                }
            }
            catch (Exception e)
            {
                // GetBaseException unwraps the TargetInvocationException that reflection in
                // Scenes.Call wraps around a thrown error, so the message printed is the inner
                // one.
                Console.WriteLine("error: " + e.GetBaseException().Message);
            }
        }
    }
}
