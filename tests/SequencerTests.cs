/*
 * Runs the step-sequencer pieces with fixed seeds and with keys pressed at given seconds. It then
 * checks that every start lies on the beat grid, that each step plays the right clips, and that
 * the key handlers print the right lines in order. Tick112 is one beat at 112 bpm, about 0.536 s,
 * and OnGrid measures how far a start lies past the latest grid point. The log checks filter out
 * the "plays" and "bop" lines, leaving only the key and chooser messages. The last test builds a
 * parent and three children directly and sends messages upward to check the relay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The step sequencers: a DoTick coroutine steps through measures at a fixed tempo.
public class SequencerTests
{
    static readonly double Tick112 = 60 / 112.0;

    // A start on the beat grid comes in the first frame at or after its beat.
    static void OnGrid(double time, double interval)
    {
        // Without the 1e-6, a start that lies exactly on a beat could divide to 1.99999 beats,
        // floor to 1, and look a whole tick late.
        Assert.InRange(time - Math.Floor(time / interval + 1e-6) * interval, -0.001, 1 / 60.0 + 0.001);   // times print to the ms
    }

    [Fact]
    public void Md11StepsAt112BpmAndAlwaysPlaysThe808OnStepTwo()
    {
        // A 30-second run at 112 bpm covers about 56 ticks.
        var sounds = Scene.Sounds(Scene.Play("md_11 Grain_b1 Grain_b2 --seconds 30"));

        Assert.All(sounds, s => OnGrid(s.time, Tick112));
        Assert.Contains(sounds, s => s.source == "Grain_b1" && s.clip == "md_4_surface_noise_hawaii");
        Assert.Contains(sounds, s => s.source == "Grain_b2" && s.clip == "md_4_jordan-tambourine_groove_long");
        foreach (string name in new[] { "Grain_b1", "Grain_b2" })   // the second tick is step 2 of the second measure
            Assert.Contains(sounds, s => s.source == name && s.clip == "md_4_808_seq_112bpm" && Math.Abs(s.time - Tick112) < 0.02);
        // Two objects over 30/0.536 ticks give 112 possible steps, so fewer starts than that shows
        // that not every step sounded.
        Assert.True(sounds.Count < 2 * 30 / Tick112);   // other steps play only at times
    }

    [Fact]
    public void Md11KeysToggleTheirGrainAndLogThePlayChance()
    {
        string[] lines = Scene.Play("md_11 Grain_b1 Grain_b2 --seconds 12 --key 5:Alpha1 --key 6:Alpha2 --key 7:Alpha1 --key 8:L --key 9:K");

        // Alpha1 and Alpha2 each toggle one grain and print once per press, while L and K are
        // handled by both objects, so their lines appear twice.
        Assert.Equal(new[] { "Sound1 Off", "Sound2 Off", "Sound1 On",
            "playChance now 995, sounds will play more often", "playChance now 995, sounds will play more often",
            "playChance now  at the originally set value: 999", "playChance now  at the originally set value: 999" },
            lines.Where(l => !l.Contains(" plays ")));
    }

    [Fact]
    public void Md12GrowsItsMeasuresFromOneToTenStepsWithABoomOnStepOne()
    {
        var sounds = Scene.Sounds(Scene.Play("md_12 --seconds 30"));

        var booms = sounds.Where(s => s.clip == "808_boom").ToList();
        // Every boom must start at the same printed time as a surface-noise clip.
        Assert.All(booms, b => Assert.Contains(sounds, s => s.time == b.time && s.clip == "md_4_surface_noise_hawaii"));
        // Each gap between booms, in ticks, gives the length of one measure: booms at 0 and 0.536
        // s give 1, then a 1.607 s boom gives 2. The steps 1 to 10 add up to 55 ticks, about 29.5
        // s, which fits in the run.
        var steps = booms.Zip(booms.Skip(1), (a, b) => (int)Math.Round((b.time - a.time) / Tick112));
        Assert.Equal(Enumerable.Range(1, 10), steps);
        // Single also requires wet_feet2 to play exactly once in the 30 seconds.
        Assert.Equal(booms[9].time, sounds.Single(s => s.clip == "wet_feet2").time);   // with the ten-step measure
        Assert.All(sounds, s => OnGrid(s.time, Tick112));
    }

    [Fact]
    public void Md12KeyMTogglesTheMetronomeClick()
    {
        // M at 5 s turns the click on and M at 15 s turns it off, so every click must fall inside
        // the inclusive range 5 to 15.
        string[] lines = Scene.Play("md_12 --seconds 30 --key 5:M --key 15:M --key 20:L --key 25:K");
        var clicks = Scene.Sounds(lines).Where(s => s.clip == "808_clave").ToList();

        Assert.Equal(new[] { "metronome on", "metronome off", "playChance now 995, sounds will play more often",
            "playChance now  at the originally set value: 999" }, lines.Where(l => !l.Contains(" plays ")));
        Assert.NotEmpty(clicks);
        Assert.All(clicks, s => Assert.InRange(s.time, 5, 15));
    }

    [Fact]
    public void Welviza808sBopsEachTickAndPlaysTheBreakOfTheMeasure()
    {
        string[] lines = Scene.Play("md_15_welviza808s --seconds 20");
        var sounds = Scene.Sounds(lines);

        // 20/0.536 = 37.3 ticks floors to 37, and one more counts the tick at time zero, giving 38
        // bops.
        Assert.Equal((int)(20 / Tick112) + 1, lines.Count(l => l == "bop"));
        Assert.Equal("welviza_808_break_3s", sounds[0].clip);
        // Accepts break clips of 3 to 16 seconds and rejects 2s, 17s and leading zeros.
        Assert.All(sounds, s => Assert.Matches("^welviza_808_break_([3-9]|1[0-6])s$", s.clip));
        Assert.True(sounds.Select(s => s.clip).Distinct().Count() > 2);   // steps per measure are re-rolled
        Assert.All(sounds, s => OnGrid(s.time, Tick112));
    }

    [Fact]
    public void Welviza808sKeyMTogglesTheMetronomeFlag()
    {
        string[] lines = Scene.Play("md_15_welviza808s --seconds 20 --key 5:M --key 10:M --key 15:L --key 18:K");

        Assert.Equal(new[] { "metronome on", "metronome off", "playChance now 995, sounds will play more often",
            "playChance now  at the originally set value: 999" }, lines.Where(l => !l.Contains(" plays ") && l != "bop"));
    }

    [Fact]
    public void WeddingVowsPartsPlayOnTheirMeasuresInTheChoosersLengthAndRoot()
    {
        // A measure is three beats at 124 bpm, about 1.452 s, and seed 2 fixes the chooser's first
        // pick.
        string[] lines = Scene.Play("md_wedding_vows bass pad chimes fizzbell cymbal606 epiano hihat stabs glide chooser --parent md_weddingVowParent --seconds 100", seed: 2);
        double measure = 3 * 60 / 124.0;

        Assert.Equal("the chooser chose Length: long, root note: G", lines.First(l => l.StartsWith("the chooser chose")));
        var sounds = Scene.Sounds(lines);
        // 100/1.452 = 68.9 floors to 68, and one more counts the measure at time zero, giving 69
        // cymbal plays.
        Assert.Equal((int)(100 / measure) + 1, sounds.Count(s => s.source == "cymbal606"));
        Assert.All(sounds, s => OnGrid(s.time, measure));
        // Rounding time/measure gives a zero-based measure index, so a pad at index 15 is measure
        // 16.
        Assert.All(sounds.Where(s => s.source == "pad"), s => Assert.Equal(0, (Math.Round(s.time / measure) + 1) % 16));   // measure 16, 32 ...
        string length = null, root = null;
        foreach (string line in lines)
        {
            string[] words = line.Split(' ');
            // From "the chooser chose Length: long, root note: G", words[4] is "long," with its
            // comma trimmed and words[7] is "G"; in a plays line, words[3] is the clip.
            if (line.StartsWith("the chooser chose Length: ")) (length, root) = (words[4].TrimEnd(','), words[7]);
            else if (words.Length > 3 && words[1] == "epiano") Assert.Equal("epiano_" + length + "_" + root + "_4bars", words[3]);
        }
        // An epiano_short_ clip shows the chooser also picked the short length at some point in
        // the 100 seconds.
        Assert.Contains(sounds, s => s.clip.StartsWith("epiano_short_"));
        Assert.All(sounds.Where(s => s.source == "bass"), s => Assert.Equal(0.35f, s.volume));   // not drifted by the other parts' choosers
    }

    [Fact]
    public void WeddingVowParentRelaysLengthAndRootNoteToAllChildren()
    {
        Engine.Reset();
        GameObject parent = new GameObject("parent");
        parent.AddComponent<md_weddingVowParent>();
        List<md_wedding_vows> children = new[] { "bass", "epiano", "chooser" }.Select(name =>
        {
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child.AddComponent<md_wedding_vows>();
        }).ToList();
        // Runs the engine briefly before any message is sent, and discards the printed output.
        Scene.Capture(() => Engine.Run(0.1f));

        // Only the bass child sends both values upward, yet the assertion requires all three
        // children, including the chooser, to hold them.
        children[0].SendMessageUpwards("setRootNoteOnParent", "D");
        children[0].SendMessageUpwards("setNewLengthOnParent", "short");

        Assert.All(children, child => Assert.Equal(("D", "short"), (child.rootNote, child.noteLength)));
    }
}
