using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

// The engine is one shared world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the pieces as the README's player lines do, and reads what they print.
static class Scene
{
    public record Sound(double time, string source, string clip, float pitch, float volume, int from);

    // Runs the player with these arguments, seeded so that the run repeats, and returns the lines it printed.
    public static string[] Play(string arguments, int seed = 1)
    {
        // Main returning anything but 0 fails the test.
        return Capture(() => Assert.Equal(0, Program.Main((arguments + " --seed " + seed).Split(' '))));
    }

    public static string[] Capture(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The console is restored in finally, so a failing assertion does not leave later tests
        // writing into this buffer.
        try { run(); }
        finally { Console.SetOut(console); }
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    // The engine's line for each sound started: "<time> <object> plays <clip> pitch <p> volume <v> from <sample>".
    public static List<Sound> Sounds(string[] lines)
    {
        // The greedy clip group backtracks to the last " pitch ", so a clip name may contain
        // spaces. The invariant culture keeps "0.75" from being misread under a comma-decimal
        // locale.
        return lines.Select(line => Regex.Match(line, @"^(\S+) (\S+) plays (.+) pitch (\S+) volume (\S+) from (\d+)$"))
            .Where(m => m.Success)
            .Select(m => new Sound(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), m.Groups[2].Value, m.Groups[3].Value,
                float.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[5].Value, CultureInfo.InvariantCulture),
                int.Parse(m.Groups[6].Value)))
            .ToList();
    }

    // A script's field, private or not.
    public static object Field(object script, string name)
    {
        // Only instance fields are searched. A missing name gives null from GetField, and GetValue
        // then throws.
        return script.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);
    }

    // "sound1 sound2 ... soundN"
    public static string Names(string prefix, int count)
    {
        return string.Join(" ", Enumerable.Range(1, count).Select(i => prefix + i));
    }
}
