/*
 * Runs the ambient pieces in one of two ways. One is Scene.Play, given a script name, object
 * names, an optional run length and timed key presses, which returns the logged lines;
 * Scene.Sounds reads those lines into plays that carry source, clip, pitch, volume, time and from
 * values. The other drives Engine one frame per Run call and samples a source, script or zone
 * after each frame. Engine keeps its components and frame count in static fields, so each directly
 * driven test calls Engine.Reset first, and the tests whose checks depend on random draws also
 * seed UnityEngine.Random.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The ambient pieces: pads, piano chords, rain, long fading pieces, bleeps, and the engine-only scripts.
public class AmbientTests
{
    [Fact]
    public void PadsStartNoiseFrogsBassAndTwoChordLayers()
    {
        string[] lines = Scene.Play("md_13_pads");
        var sounds = Scene.Sounds(lines);

        // Each prefix must appear at least once, so the noise, frogs, bass and both chord layers
        // all log their pitches.
        foreach (string log in new[] { "surface noise pitch: ", "pbo frogs pitch: ", "bass pitch: ", "aud3 pitch: ", "6: " })
            Assert.Contains(lines, l => l.StartsWith(log));
        // Each ', '-separated part of the first aud3 line has the form 'name: value'; the value
        // after ': ' is parsed with the invariant culture, so '.' is read as the decimal point on
        // any machine.
        float[] chord = lines.First(l => l.StartsWith("aud3 pitch: ")).Split(", ").Select(p => float.Parse(p.Split(": ")[1], CultureInfo.InvariantCulture)).ToArray();
        string[] layer = { "evteno-pads-22-sine-harmonic-long", "evteno-pads-22-perfectpad", "evteno-pads-22-dark-pad" };
        // The first sine-harmonic play fixes the frame of one chord; each of the three layer clips
        // must have exactly one play in that frame, with the pitches in the order they were
        // logged.
        double time = sounds.First(s => s.clip == layer[0]).time;
        Assert.Equal(chord, layer.Select(clip => sounds.Single(s => s.time == time && s.clip == clip).pitch));
        // The long-attack sine layer sounds as three voices started together in a single frame.
        time = sounds.First(s => s.clip == "evteno-pads-22-sine-super-long-attack").time;
        Assert.Equal(3, sounds.Count(s => s.time == time && s.clip == "evteno-pads-22-sine-super-long-attack"));
        foreach (string upper in lines.Where(l => l.StartsWith("6: ")))   // the upper layer keeps to its range, from pitch 2 up
            Assert.All(upper.Split(", "), p => Assert.True(float.Parse(p.Split(": ")[1], CultureInfo.InvariantCulture) >= 2));
    }

    [Fact]
    public void PadsPanTheFrogsAnewInEachFrameTheyPlay()
    {
        // Clears Engine's shared state and seeds the generator, so that the pans come out the same
        // on every run.
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        md_13_pads pads = new GameObject("md_13_pads").AddComponent<md_13_pads>();
        List<float> pans = new List<float>();
        Scene.Capture(() =>
        {
            // 3600 single-frame steps, 60 s in all, with aud9 read after each frame's Update,
            // invokes and coroutines.
            for (int frame = 0; frame < 60 * 60; frame++)
            {
                Engine.Run(1 / 60f);
                if (pads.aud9.isPlaying) pans.Add(pads.aud9.panStereo);
            }
        });

        Assert.NotEmpty(pans);
        // No two sampled pans may be equal, so a pan that was kept for a second frame would fail
        // this check.
        Assert.Equal(pans.Count, pans.Distinct().Count());
    }

    [Fact]
    public void PadsNumberKeysMuteAndUnmuteTheirSource()
    {
        // Releases Alpha1 at 5 s and again at 30 s, and Alpha9 at 40 s.
        string[] lines = Scene.Play("md_13_pads --key 5:Alpha1 --key 30:Alpha1 --key 40:Alpha9");
        var sounds = Scene.Sounds(lines);

        // Picks out the Mute and Unmute lines by their shared 'ute ' and requires them in the
        // order the keys were pressed.
        Assert.Equal(new[] { "Mute 1", "Unmute 1", "Mute 9" }, lines.Where(l => l.Contains("ute ")));
        // Source 1's noise clip must not start while it is muted, but must start again after the
        // second press.
        Assert.DoesNotContain(sounds, s => s.clip == "md_4_surface_noise_hawaii" && s.time > 5 && s.time < 30);
        Assert.Contains(sounds, s => s.clip == "md_4_surface_noise_hawaii" && s.time > 30);
        Assert.DoesNotContain(sounds, s => s.clip == "peterborough_13062022_low_qual" && s.time > 40);
    }

    [Fact]
    public void PianoChordPlaysAFundamentalThenChordsOverAtmosphereAndRain()
    {
        string[] lines = Scene.Play("md_piano_chord --seconds 20");
        var sounds = Scene.Sounds(lines);

        // The exact text of the first logged line, so any change to how the fundamental's pitch is
        // drawn or printed breaks this check.
        Assert.Equal("Fundamental pitch: 0.99983025", lines[0]);
        // Engine.Run runs round(seconds × 60) frames counted from 0, so a 20 s run ends at 1199/60
        // s and its second counts go from 1 to 19.
        Assert.Equal(Enumerable.Range(1, 19).Select(n => n + " seconds."), lines.Where(l => l.EndsWith(" seconds.")));
        // Groups the piano plays by start time, so that each group is either one fundamental or
        // one chord.
        var piano = sounds.Where(s => s.clip.StartsWith("GrandPiano ")).GroupBy(s => s.time).ToList();
        for (int i = 0; i < piano.Count; i++)   // the fundamental and a three-note chord in turn
        {
            // Even groups hold the lone C#0 note at one of four dynamics, and odd groups hold
            // three notes.
            if (i % 2 == 0) Assert.Matches("^GrandPiano C#0 (f|ff|mf|p)$", piano[i].Single().clip);
            else Assert.Equal(3, piano[i].Count());
        }
        foreach (string clip in new[] { "south_melbourne", "rain_loop" })   // at pitch 1 until the first chord, their one-second clips come round at 1 s
            Assert.Equal(new[] { 0, 1.0 }, sounds.Where(s => s.clip == clip).Take(2).Select(s => s.time));
        // Every rain play keeps a pitch from 1 to 2, not only the first two.
        Assert.All(sounds.Where(s => s.clip == "rain_loop"), s => Assert.InRange(s.pitch, 1, 2));
    }

    [Fact]
    public void PianoChordKeyMMutesTheAtmosphereAndTheChords()
    {
        // M is released at 19 s and at 300 s, and the 400 s run leaves time for a chord after the
        // unmute.
        string[] lines = Scene.Play("md_piano_chord --seconds 400 --key 19:M --key 300:M");
        var sounds = Scene.Sounds(lines);

        Assert.Equal(new[] { "mute true", "mute false" }, lines.Where(l => l.StartsWith("mute")));
        // A chord is a start time with exactly three piano plays, which tells it apart from a lone
        // fundamental.
        var chords = sounds.Where(s => s.clip.StartsWith("GrandPiano ")).GroupBy(s => s.time).Where(g => g.Count() == 3).Select(g => g.Key).ToList();
        Assert.DoesNotContain(sounds, s => s.clip.StartsWith("GrandPiano ") && s.time > 19 && s.time < 300);   // nor the fundamental after the chord
        Assert.Contains(chords, time => time > 300);
        // The atmosphere is checked only from 22 s, so plays in the 3 s after the press are not
        // held against it.
        Assert.DoesNotContain(sounds, s => s.clip == "south_melbourne" && s.time > 22 && s.time < 300);
        Assert.Equal(1, sounds.First(s => s.clip == "south_melbourne" && s.time >= 300).volume);   // back at its full volume
    }

    [Fact]
    public void RainSineHandsOverInPairsEachPitchAFewHertzFromItsPartner()
    {
        string[] lines = Scene.Play("md_rain_sine --seconds 120");
        // The pitch change the test counts as one hertz; the bounds below are measured in these
        // steps.
        const float oneHertz = 0.00022636726f;

        // The first line gives aud1's starting pitch of exactly 1 together with its frequency.
        Assert.Equal("aud1.pitch: 1, which is 277.18hz, the original.", lines[0]);
        for (int n = 1; n <= 4; n++)
            Assert.Contains("aud" + n + " has started", lines);
        // Holds the latest pitch of each source, indexed by the digit after 'aud'; slot 0 is
        // unused and aud1 to aud4 start at 1.
        float[] pitch = { 0, 1, 1, 1, 1 };
        int[] partner = { 0, 3, 1, 1, 2 };   // aud1 follows aud3 after its first start, aud2 and aud3 follow aud1, aud4 aud2
        foreach (string line in lines.Skip(1).Where(l => l.Contains(".pitch: ")))
        {
            // In 'aud3.pitch: …' the character at index 3 is '3'; only one digit is read, which is
            // enough for aud1 to aud4.
            int n = line[3] - '0';
            // Token 1 is the pitch with a trailing comma, for example '1,' in the first line.
            float value = float.Parse(line.Split(' ')[1].TrimEnd(','), CultureInfo.InvariantCulture);
            // Each new pitch must lie 7 to 13 steps from its partner's latest pitch; the extra .01
            // at each end allows for float rounding.
            Assert.InRange(Math.Abs(value - pitch[partner[n]]) / oneHertz, 6.99, 13.01);
            // Token 4 is the frequency; for example '277.18hz,' becomes 277.18 once the ',' and
            // then the 'h' and 'z' are trimmed.
            double hertz = double.Parse(line.Split(' ')[4].TrimEnd(',').TrimEnd('h', 'z'), CultureInfo.InvariantCulture);
            Assert.Equal(Math.Sign(value - 1), Math.Sign(hertz - 277.18));   // below the base below pitch 1
            // Stores this value so that later lines are measured against the source's newest
            // pitch.
            pitch[n] = value;
        }
        // There are exactly as many plays as pitch lines, the first line included.
        Assert.Equal(lines.Count(l => l.Contains(".pitch: ")), Scene.Sounds(lines).Count);
    }

    [Fact]
    public void RainSineKeysMuteTheirSourceAndMHoldsEverything()
    {
        // Alpha3 at 10 s and 20 s, then M at 60 s.
        string[] lines = Scene.Play("md_rain_sine --seconds 120 --key 10:Alpha3 --key 20:Alpha3 --key 60:M");
        // Position of the line that M logs; every line after it comes from after the hold.
        int hold = Array.IndexOf(lines, "holdEverything enabled, piece should now end gracefully, one hopes");

        Assert.Equal(new[] { "aud3 Off", "aud3 On" }, lines.Where(l => l.StartsWith("aud3 O")).OrderBy(l => l));   // each press toggles
        Assert.True(hold > 0);
        // After the hold no source starts again, yet at least one still logs that it has stopped.
        Assert.DoesNotContain(lines.Skip(hold), l => l.EndsWith(" has started"));
        Assert.Contains(lines.Skip(hold), l => l.EndsWith(" has stopped"));
    }

    [Fact]
    public void ShimbashiEntersEvery30SecondsAndFadesEachPieceIn()
    {
        // Thirteen objects, sound1 to sound13, run for 400 s.
        string[] lines = Scene.Play("md_shimbashi_narangba " + Scene.Names("sound", 13) + " --seconds 400");
        var sounds = Scene.Sounds(lines);

        // Sound n first plays between 30(n−1) and 30(n−1)+20 s; for example, sound4 first plays
        // between 90 and 110 s.
        for (int n = 1; n <= 13; n++)
            Assert.InRange(sounds.First(s => s.source == "sound" + n).time, 30 * (n - 1), 30 * (n - 1) + 20);
        // One secs line for each whole second from 1 to 399.
        Assert.Equal(Enumerable.Range(1, 399).Select(n => "secs: " + n), lines.Where(l => l.StartsWith("secs: ")));
        // Every play starts at volume 0, so any level above that comes from the fade.
        Assert.All(sounds, s => Assert.Equal(0, s.volume));
        Assert.All(sounds.Where(s => s.source == "sound1"), s => Assert.Equal("cars-in-narangba-c#-for-grains", s.clip));
        Assert.All(sounds.Where(s => s.source == "sound2"), s => Assert.Equal("shimbashi2_mix_for_grains", s.clip));
        Assert.All(sounds.Where(s => s.source == "sound13"), s => Assert.Equal("evteno_rain_sine", s.clip));
    }

    [Fact]
    public void ShimbashiKeysMuteStartAndForceDown()
    {
        // Alpha1 at 10 s and 18 s, E at 20 s, A at 40 s and V at 100 s, over a 110 s run.
        string[] lines = Scene.Play("md_shimbashi_narangba " + Scene.Names("sound", 13) + " --seconds 110 --key 10:Alpha1 --key 18:Alpha1 --key 20:E --key 40:A --key 100:V");
        var sounds = Scene.Sounds(lines);

        Assert.Equal(new[] { "Sound1 Off", "Sound1 On" }, lines.Where(l => l.StartsWith("Sound1 O")));
        // sound1 stays silent while key 1 mutes it, and again from E's stop until A starts it at
        // 40 s.
        Assert.DoesNotContain(sounds, s => s.source == "sound1" && (s.time > 10 && s.time < 18 || s.time > 20 && s.time < 40));
        // E and A each log one line per object, thirteen of each.
        Assert.Equal(13, lines.Count(l => l == "All Sounds Off"));
        Assert.Equal(13, lines.Count(l => l == "All Sounds Started"));
        for (int n = 1; n <= 13; n++)   // A starts every part at once, not in turn
            Assert.Contains(sounds, s => s.source == "sound" + n && s.time > 40 && s.time < 60);
        // V also logs once for each of the thirteen objects.
        Assert.Equal(13, lines.Count(l => l == "Force volume down initiated"));
    }

    [Fact]
    public void FadeAudioSourceMovesTheVolumeToItsTargetOverItsSeconds()
    {
        Engine.Reset();
        GameObject gameObject = new GameObject("sound1");
        AudioSource source = gameObject.AddComponent<AudioSource>();
        // The fade runs from 0.2 to 0.6 over 1 s.
        source.volume = 0.2f;

        // scales serves only as the MonoBehaviour that hosts the coroutine.
        gameObject.AddComponent<scales>().StartCoroutine(FadeAudioSource.StartFade(source, 1f, 0.6f));
        Engine.Run(0.5f);
        // After 30 frames the loop time is about 0.5 s, giving a volume of 0.2 + 0.4 × 0.5 = 0.4;
        // the range also accepts a count one frame off either way, 29/60 giving about 0.393 and
        // 31/60 about 0.407.
        Assert.InRange(source.volume, 0.38f, 0.42f);
        // 66 frames in all, which is past the 60 after which the loop ends and sets the target
        // exactly, so the volume equals 0.6.
        Engine.Run(0.6f);
        Assert.Equal(0.6f, source.volume);
    }

    [Fact]
    public void PaBleepPlaysEachClipEveryPeriodOfItsOwn()
    {
        // 26 objects, sound1 to sound26, for 300 s.
        string[] lines = Scene.Play("md_pa_bleep " + Scene.Names("sound", 26) + " --seconds 300");
        var sounds = Scene.Sounds(lines);

        // Four sample objects, each with its clip and its repeat period in seconds.
        foreach ((int n, string clip, int period) in new[] { (1, "evteno_pad_classic1-A3", 30), (9, "chimes_kind_of_in_A", 110), (13, "pa_bleep_md3", 15), (26, "md_pa_modular6", 145) })
        {
            var plays = sounds.Where(s => s.source == "sound" + n).ToList();
            Assert.All(plays, s => Assert.Equal(clip, s.clip));
            // The whole seconds in which the object started a play; several plays in one second
            // count once.
            var seconds = plays.Select(s => (int)s.time).Distinct().ToList();
            // The first play's second is −29 modulo the period, kept non-negative: period 30 gives
            // 1, 15 gives 1, 110 gives 81 and 145 gives 116.
            int first = ((period - 29) % period + period) % period;
            // Plays fall in seconds first, first+period, first+2·period and so on, with none
            // skipped.
            Assert.Equal(Enumerable.Range(0, seconds.Count).Select(k => first + k * period), seconds);
            // None is missing at the end either: the next due second would be past 299, for
            // example 1 + 10 × 30 = 301 for period 30.
            Assert.True(first + seconds.Count * period > 299);
        }
        // Logs one line per ten, from 30 to 320, during the 300 s run.
        Assert.Equal(Enumerable.Range(3, 30).Select(k => "secs: " + k * 10), lines.Where(l => l.StartsWith("secs: ")));
    }

    [Fact]
    public void PaBleepKeysToggleTheFiltersAndSoundOneAndEMutesAll()
    {
        // H at 10 s and 20 s, Alpha1 at 25 s and 50 s, and E at 100 s, over 130 s.
        string[] lines = Scene.Play("md_pa_bleep " + Scene.Names("sound", 26) + " --seconds 130 --key 10:H --key 20:H --key 25:Alpha1 --key 50:Alpha1 --key 100:E");
        var sounds = Scene.Sounds(lines);

        // Each H press toggles the filter on all 26 objects, and each object logs the change.
        Assert.Equal(26, lines.Count(l => l == "HPF off"));
        Assert.Equal(26, lines.Count(l => l == "HPF on"));
        Assert.Equal(new[] { "Sound 1 off", "Sound 1 on" }, lines.Where(l => l.StartsWith("Sound 1")));
        // Of sound1's period-30 seconds 1, 31, 61, 91 and 121, the mute from 25 s to 50 s removes
        // 31 and E at 100 s removes 121.
        Assert.Equal(new[] { 1, 61, 91 }, sounds.Where(s => s.source == "sound1").Select(s => (int)s.time).Distinct());
        Assert.Equal(26, lines.Count(l => l == "All Sounds Off"));
        // E stops everything, so no play starts after 100 s.
        Assert.DoesNotContain(sounds, s => s.time > 100);
    }

    [Fact]
    public void PitchTestSweepsItsLoopingToneUpTo16AndDownTo00625()
    {
        Engine.Reset();
        PitchTest script = new GameObject("PitchTest").AddComponent<PitchTest>();
        List<float> pitches = new List<float>();
        // Capture returns the lines written while the action runs.
        string[] lines = Scene.Capture(() =>
        {
            for (int frame = 0; frame < 60 * 60; frame++)
            {
                Engine.Run(1 / 60f);
                pitches.Add(script.aud.pitch);
            }
        });

        // A single line for the whole minute: the tone starts once at pitch 0.125 and is then only
        // re-pitched.
        Assert.Equal("0.000 PitchTest plays tone_154hz_3secs pitch 0.125 volume 1 from 0", Assert.Single(lines));
        // The peak is at least 16, and at some point after it the pitch falls to 0.0625 or below.
        int top = pitches.IndexOf(pitches.Max());
        Assert.True(pitches[top] >= 16);
        Assert.True(pitches.Skip(top).Min() <= 0.0625f);
        Assert.True(pitches[^1] > pitches.Skip(top).Min());   // and up again
    }

    [Theory]
    [InlineData(typeof(reverbAnimator), 0.11f, 20f)]
    [InlineData(typeof(reverbAnimator1), 0.11f, 7.777f)]
    [InlineData(typeof(reverbAnimator_pa_bleep), 5f, 20f)]
    public void ReverbAnimatorsSweepTheZoneBetweenItsBounds(Type script, float low, float high)
    {
        Engine.Reset();
        GameObject gameObject = new GameObject("zone");
        AudioReverbZone zone = gameObject.AddComponent<AudioReverbZone>();
        gameObject.AddComponent(script);
        List<float> decayTimes = new List<float>();
        // 6000 single frames, 100 s in all, with the zone's decay time read after each one.
        for (int frame = 0; frame < 100 * 60; frame++)
        {
            Engine.Run(1 / 60f);
            decayTimes.Add(zone.decayTime);
        }

        // Each animator also sets the zone to the Arena preset with distances from 10000 to 20000.
        Assert.Equal((AudioReverbPreset.Arena, 10000f, 20000f), (zone.reverbPreset, zone.minDistance, zone.maxDistance));
        // Per-frame samples can stop just short of an end of the sweep, so each range leaves 0.1
        // of room on the inner side and only 0.01 on the outer.
        Assert.InRange(decayTimes.Min(), low - 0.01f, low + 0.1f);
        Assert.InRange(decayTimes.Max(), high - 0.1f, high + 0.01f);
    }

    [Fact]
    public void ScalesAttachesAndDoesNothing()
    {
        // A one-second run logs nothing at all.
        Assert.Empty(Scene.Play("scales --seconds 1"));
    }
}
