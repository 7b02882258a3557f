/*
 * Checks the granular pieces by running them through Scene.Play with named objects and reading
 * back each object's plays. The checks cover the clip each object must use, the pitch and volume
 * ranges, when it starts and stops, and what the L, K and number keys do. Drawn instead drives
 * Engine itself from a reset, seeded state, one frame per Run call. It samples one value from
 * every object after each frame and returns the distinct values together with a table read by
 * field name from the first object, which lets a test ask whether a given table entry was ever
 * reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The granular pieces: each named object plays grains or whole takes of its own clip at random.
public class GrainTests
{
    [Fact]
    public void Md4GrainsPlayTheirOwnClipsUntil300Seconds()
    {
        // Nine objects, Grain_b1 to Grain_b9, for 320 s, which is 20 s past the 300 s mark.
        var sounds = Scene.Sounds(Scene.Play("md_4 " + Scene.Names("Grain_b", 9) + " --seconds 320"));

        // clips[n−1] is the part of Grain_bn's clip that follows 'md_4_'.
        string[] clips = { "surface_noise_hawaii", "remi-tambourine_groove_long", "remi-interplanetary", "crackle_cobham", "e_piano_c#",
            "remi_interplanetary-low-loop", "808_seq_112bpm", "delia-talking", "vinyl" };
        for (int n = 1; n <= 9; n++)
        {
            Assert.Contains(sounds, s => s.source == "Grain_b" + n);
            Assert.All(sounds.Where(s => s.source == "Grain_b" + n), s => Assert.Equal("md_4_" + clips[n - 1], s.clip));
        }
        // Grain_b9 uses whole-number pitches from 1 to 5, and the others stay within 0.125 to 4.
        Assert.All(sounds.Where(s => s.source == "Grain_b9"), s => Assert.Contains(s.pitch, new float[] { 1, 2, 3, 4, 5 }));
        Assert.All(sounds.Where(s => s.source != "Grain_b9"), s => Assert.InRange(s.pitch, 0.125f, 4f));
        // Plays keep starting until just before 300 s.
        Assert.Contains(sounds, s => s.time > 290);
        Assert.DoesNotContain(sounds, s => s.time > 301.1);   // nothing new once 300 s have passed
    }

    [Fact]
    public void Md4KeyOneMutesGrainB1AndLAndKSetThePlayChance()
    {
        // L at 5 s, Alpha1 at 10 s and 60 s, and K at 70 s, over 90 s.
        string[] lines = Scene.Play("md_4 " + Scene.Names("Grain_b", 9) + " --seconds 90 --key 5:L --key 10:Alpha1 --key 60:Alpha1 --key 70:K");
        var sounds = Scene.Sounds(lines);

        Assert.Equal(new[] { "Sound1 Off", "Sound1 On" }, lines.Where(l => l.StartsWith("Sound")));
        // L and K each log once on all nine objects; the double space in the K line is part of the
        // logged text.
        Assert.Equal(9, lines.Count(l => l == "playChance now 995, sounds will play more often"));
        Assert.Equal(9, lines.Count(l => l == "playChance now  at the originally set value: 999"));
        Assert.DoesNotContain(sounds, s => s.source == "Grain_b1" && s.time > 10 && s.time < 60);
        // Grain_b2 keeps playing while Grain_b1 is muted, so the mute applies to one object only.
        Assert.Contains(sounds, s => s.source == "Grain_b2" && s.time > 10 && s.time < 60);
        Assert.Contains(sounds, s => s.source == "Grain_b1" && s.time > 60);

        // a mute made more than 90 s after the last automatic one holds too
        sounds = Scene.Sounds(Scene.Play("md_4 " + Scene.Names("Grain_b", 9) + " --seconds 160 --key 100:Alpha1"));
        Assert.DoesNotContain(sounds, s => s.source == "Grain_b1" && s.time > 100);
    }

    [Fact]
    public void AliceGrowsALoopStepsGrainsAndPlaysWholeTakes()
    {
        // Six objects, Grain_b1 to Grain_b6, for 300 s.
        var sounds = Scene.Sounds(Scene.Play("md_alice " + Scene.Names("Grain_b", 6) + " --seconds 300"));

        var loop = sounds.Where(s => s.source == "Grain_b1").ToList();
        Assert.All(loop, s => Assert.Equal(("alice12", 1), (s.clip, s.from)));
        Assert.All(loop, s => Assert.Contains(s.pitch, new[] { 0.25f, 0.5f, 0.5625f, 0.6f, 0.625f }));   // the second to sixth of its pitches
        // The gap between the last two loop plays is larger than the gap between the first two.
        Assert.True(loop[^1].time - loop[^2].time > loop[1].time - loop[0].time);   // the loop grows
        // Each row gives a stepping object, its clip, the earliest second of its first grain and
        // the amount its from value grows with each pass.
        foreach ((string name, string clip, int after, int step) in new[] { ("Grain_b2", "alice6", 10, 440), ("Grain_b6", "alice25", 20, 220) })
        {
            var grains = sounds.Where(s => s.source == name).ToList();
            Assert.All(grains, s => Assert.Equal(clip, s.clip));
            // The first grain comes within 2 s of that second.
            Assert.InRange(grains[0].time, after, after + 2);
            // The first three grains start at 1 plus one, two and three steps; for Grain_b2 that
            // is 441, 881 and 1321.
            Assert.Equal(new[] { 1 + step, 1 + 2 * step, 1 + 3 * step }, grains.Take(3).Select(s => s.from));
        }
        var passes = sounds.Where(s => s.source == "Grain_b2" || s.source == "Grain_b6").ToList();
        // Two plays by one object less than 0.1 s apart are taken as one pass, and the play
        // between them must then come from that same object.
        for (int i = 2; i < passes.Count; i++)   // Grain_b2 and Grain_b6 take turns: neither cuts into a pass of the other
            if (passes[i].source == passes[i - 2].source && passes[i].time - passes[i - 2].time < 0.1)
                Assert.Equal(passes[i].source, passes[i - 1].source);
        // These three play whole takes, each from 1.
        foreach ((string name, string clip) in new[] { ("Grain_b3", "alice11"), ("Grain_b4", "alice28"), ("Grain_b5", "alice23") })
        {
            Assert.Contains(sounds, s => s.source == name);
            Assert.All(sounds.Where(s => s.source == name), s => Assert.Equal((clip, 1), (s.clip, s.from)));
        }
    }

    [Fact]
    public void AliceKeyOneTogglesGrainB1sMuteAndLAndKSetThePlayChance()
    {
        // Alpha1 at 5 s and 10 s, L at 12 s and K at 15 s.
        string[] lines = Scene.Play("md_alice " + Scene.Names("Grain_b", 6) + " --seconds 20 --key 5:Alpha1 --key 10:Alpha1 --key 12:L --key 15:K");
        var sounds = Scene.Sounds(lines);

        Assert.Equal(new[] { "Sound1 Off", "Sound1 On" }, lines.Where(l => l.StartsWith("Sound")));
        Assert.DoesNotContain(sounds, s => s.source == "Grain_b1" && s.time > 5 && s.time < 10);
        Assert.Contains(sounds, s => s.source == "Grain_b1" && s.time > 10);
        // One playChance line per object for each key, six of each.
        Assert.Equal(6, lines.Count(l => l == "playChance now 995, sounds will play more often"));
        Assert.Equal(6, lines.Count(l => l == "playChance now  at the originally set value: 999"));
    }

    [Fact]
    public void Md9PlaysOnlyTheBowlsAsFadingGrains()
    {
        // 24 objects run for Scene.Play's default length.
        var sounds = Scene.Sounds(Scene.Play("md_9 " + Scene.Names("sound", 24)));

        Assert.NotEmpty(sounds);
        // The clip is md_5_bowl followed by the number after 'sound'; for example, sound3 plays
        // md_5_bowl3.
        Assert.All(sounds, s => Assert.Equal("md_5_bowl" + s.source.Substring(5), s.clip));
        // Each play starts at volume 0.
        Assert.All(sounds, s => Assert.Equal(0, s.volume));
    }

    [Fact]
    public void Md9V2PlaysBowlsKickKeysAndMidiClipsAndEndsWithin420To480Seconds()
    {
        // 490 s, which is 10 s past the latest allowed play.
        string[] lines = Scene.Play("md_9_v2 " + Scene.Names("sound", 24) + " --seconds 490");
        var sounds = Scene.Sounds(lines);

        // Clips for sound1 to sound8; the null for sound5 is never compared, because sound5 must
        // not play at all.
        string[] clips = { "md_5_bowl1", "md_5_bowl2", "md_5_bowl3", "md_5_bowl4", null, "md_5_kick", "md_5_2s", "md_5_2s_off" };
        for (int n = 1; n <= 8; n++)
            Assert.All(sounds.Where(s => s.source == "sound" + n), s => Assert.Equal(clips[n - 1], s.clip));
        Assert.Contains(sounds, s => s.source == "sound6");
        Assert.DoesNotContain(sounds, s => s.source == "sound5");
        // sound9 and above are the MIDI objects; Substring(5) drops the 'sound' prefix.
        var midi = sounds.Where(s => int.Parse(s.source.Substring(5)) >= 9).ToList();
        var played = lines.Where(l => l.Contains(" played!, startTime: 1, playTime: ")).ToList();
        // Each MIDI play has a matching line, in the same order, that begins with its source name
        // and reports a start time of 1.
        Assert.Equal(midi.Select(s => s.source), played.Select(l => l.Split(' ')[0]));
        Assert.All(midi, s => Assert.Equal(1, s.from));
        Assert.Contains(played, l => l.Contains(", playTime: 23625,"));   // the sixth and shortest of the quantized lengths
        // The piece ends between 410 and 480 s: there is a play after 410 s and none after 480 s.
        Assert.Contains(sounds, s => s.time > 410);
        Assert.DoesNotContain(sounds, s => s.time > 480);
    }

    [Fact]
    public void FluteAndBellsPlaysStringsOnSound13To16AndDrawsTheOthers()
    {
        // Strings on sound13 to sound16 and three flute objects, for 120 s.
        string[] lines = Scene.Play("md_14_flute_and_bells sound13 sound14 sound15 sound16 flute1 flute2 flute3 --seconds 120");
        var sounds = Scene.Sounds(lines);

        for (int n = 13; n <= 16; n++)
            Assert.Contains("sound" + n + " sound = evteno_strings_ensemble (UnityEngine.AudioClip)", lines);
        var strings = sounds.Where(s => s.source.StartsWith("sound")).ToList();
        Assert.NotEmpty(strings);
        Assert.All(strings, s => Assert.Equal(("evteno_strings_ensemble", 1), (s.clip, s.from)));
        // Strings pitches come only from these seven ratios between 1 and 2.
        Assert.All(strings, s => Assert.Contains(s.pitch, new[] { 1f, 1.125f, 1.25f, 1.333f, 1.5f, 1.667f, 2f }));
        // Word 3 of each line that starts with 'flute' is the clip drawn for that object.
        var drawn = lines.Where(l => l.StartsWith("flute")).Select(l => l.Split(' ')[3]).ToList();
        Assert.Equal(3, drawn.Count);
        Assert.All(drawn, clip => Assert.Contains(clip, new[] { "evteno_flute", "evteno_crotales", "evteno_brushed_bells" }));
        var others = sounds.Where(s => s.source.StartsWith("flute")).ToList();
        Assert.NotEmpty(others);
        // The digit after 'flute', minus one, indexes drawn; for example, flute2 uses drawn[1].
        Assert.All(others, s => Assert.Equal((drawn[s.source[5] - '1'], 0f), (s.clip, s.volume)));   // each fades in
    }

    [Fact]
    public void OptRmxPlaysRandomBbClipsWithRandomSettings()
    {
        // Four objects for 300 s.
        var sounds = Scene.Sounds(Scene.Play("OPT_RMX " + Scene.Names("sound", 4) + " --seconds 300"));

        for (int n = 1; n <= 4; n++)
            Assert.Contains(sounds, s => s.source == "sound" + n && s.clip == "md_bb" + 32 * n);   // the last of its group too
        // Substring(5) of 'md_bb37' is '37'; for sound2, source[5] is '2', so its clips must lie
        // between md_bb33 and md_bb64.
        Assert.All(sounds, s => Assert.InRange(int.Parse(s.clip.Substring(5)), 32 * (s.source[5] - '1') + 1, 32 * (s.source[5] - '0')));   // each object its group of md_bb1 … md_bb128
        Assert.All(sounds, s => Assert.InRange(s.pitch, 0.125f, 16f));
        Assert.All(sounds, s => Assert.InRange(s.volume, 0.35f, 0.75f));
        // More than 20 different clips are heard over the run.
        Assert.True(sounds.Select(s => s.clip).Distinct().Count() > 20);
    }

    [Fact]
    public void OptRmxKeyOneMutesAndUnmutes()
    {
        string[] lines = Scene.Play("OPT_RMX " + Scene.Names("sound", 4) + " --seconds 30 --key 10:Alpha1 --key 20:Alpha1");
        var sounds = Scene.Sounds(lines);

        // Four Off lines and then four On lines, one per object for each press.
        Assert.Equal(Enumerable.Repeat("Sound Off", 4).Concat(Enumerable.Repeat("Sound On", 4)), lines.Where(l => l.StartsWith("Sound")));
        Assert.Contains(sounds, s => s.time < 10);
        // Nothing starts while the objects are muted, from 10 s to 20 s.
        Assert.DoesNotContain(sounds, s => s.time > 10 && s.time < 20);
        Assert.Contains(sounds, s => s.time > 20);
    }

    /// <summary>
    /// Each row gives a script, the names of the objects to build and the run length in seconds.
    /// </summary>
    [Theory]
    [InlineData(typeof(md_pa_bleep), "sound1 sound9 sound13 sound26", 600)]
    [InlineData(typeof(md_14_flute_and_bells), "sound13 sound14 flute1 flute2", 600)]
    [InlineData(typeof(md_9), "sound1 sound2 sound3 sound4", 600)]
    [InlineData(typeof(md_9_v2), "sound1 sound6 sound9", 480)]
    [InlineData(typeof(md_amen_v1), "sound1 sound9", 300)]
    public void EchoDelaysReachTheTwelfthQuantizedDelay(Type script, string names, int seconds)
    {
        // Gathers every echo delay seen on any object, along with the first object's
        // quantizedDelays table.
        var (delays, quantizedDelays) = Drawn(script, names, seconds, "quantizedDelays", piece => piece.GetComponent<AudioEchoFilter>().delay);

        // Entry 11, the twelfth, must be drawn at least once.
        Assert.Contains(quantizedDelays[11], delays);
    }

    [Fact]
    public void Md4GrainB7ReachesTheSixthQuantizedLength()
    {
        // playTime is cast to int and then kept as a float, to compare with table entries that
        // Drawn converts to float.
        var (lengths, quantizedLengths) = Drawn(typeof(md_4), "Grain_b7", 300, "quantizedLengths", piece => (int)Scene.Field(piece, "playTime"));

        // Entry 5, the sixth, must appear among the lengths.
        Assert.Contains(quantizedLengths[5], lengths);
    }

    // Runs the named objects frame by frame and gathers each value they hold; with the table the values are drawn from.
    static (HashSet<float>, float[]) Drawn(Type script, string names, int seconds, string table, Func<Component, float> value)
    {
        // Clears Engine's shared state and seeds the generator, so each run draws the same values.
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        // Builds one new object per name, each with the script added.
        var pieces = names.Split(' ').Select(name => new GameObject(name).AddComponent(script)).ToList();
        var values = new HashSet<float>();
        // Runs inside Scene.Capture; the lines it returns are not used here.
        Scene.Capture(() =>
        {
            // seconds × 60 single frames, with every object sampled after each one.
            for (int frame = 0; frame < seconds * 60; frame++)
            {
                Engine.Run(1 / 60f);
                foreach (Component piece in pieces) values.Add(value(piece));
            }
        });
        // The table is read from the first object after the run, and each element goes through
        // Convert.ToSingle, so both int and float arrays work.
        return (values, ((Array)Scene.Field(pieces[0], table)).Cast<object>().Select(Convert.ToSingle).ToArray());
    }
}
