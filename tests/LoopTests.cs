/*
 * Runs each looping piece through Scene.Play with a fixed seed and a time limit, parses the
 * printed "plays" lines into Sound records, and checks which clips each object plays, when they
 * start and at what pitch. The back-to-back checks treat a clip as lasting 1/pitch seconds, so
 * each start must equal the previous start plus 1/pitch within 0.02 s. Clips scheduled on
 * ClipPlayer children are checked against a grid that starts at 2 seconds. The theory test instead
 * builds one script directly, steps the engine a second at a time and reads its filter arrays
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The pieces that schedule whole loops on their ClipPlayer children, and the long-form pieces that end by themselves.
public class LoopTests
{
    [Fact]
    public void WetMixSchedulesMixClipsAndPlaysTheHiHatBackToBack()
    {
        string[] lines = Scene.Play("md_18_wet_mix sound1 sound6 --seconds 20");
        var sounds = Scene.Sounds(lines);

        var hihat = sounds.Where(s => s.source == "sound6").ToList();
        Assert.All(hihat, s => Assert.Equal("md_wet_hhclose_2bars", s.clip));
        // The hi-hat starts at time zero, while the mix clips' grid begins at 2 seconds.
        Assert.Equal(0, hihat[0].time);
        for (int i = 1; i < hihat.Count; i++)   // each starts in the frame the last one ends
            Assert.Equal(hihat[i - 1].time + 1 / hihat[i - 1].pitch, hihat[i].time, 0.02);
        // Each hi-hat start is paired with one "pitch counter: " line, so a start without its log
        // line, or a log line without a start, fails here.
        Assert.Equal(hihat.Count, lines.Count(l => l.StartsWith("pitch counter: ")));

        // every 16 beats at 163 bpm sound1 either schedules a mix clip on a ClipPlayer child or says it won't
        var mixes = sounds.Where(s => s.source.StartsWith("ClipPlayer")).ToList();
        // Assert.All passes on an empty list, so this guards the two checks below from passing
        // with no mixes at all.
        Assert.NotEmpty(mixes);
        // One 16-beat period at 163 bpm is 60/163*16 ≈ 5.89 s, so decisions fall at 2, 7.89, 13.78
        // and 19.67 s inside the 20-second run, which makes four in total.
        Assert.Equal(4, mixes.Count + lines.Count(l => l == "not playing anything in next go round"));
        // Accepts md_wet_mix1 through md_wet_mix12 only, so a 0, a 13 or a leading zero fails the
        // match.
        Assert.All(mixes, s => Assert.Matches("^md_wet_mix([1-9]|1[0-2])$", s.clip));
        // After the 2-second offset is removed, each time must be a whole number of 5.89 s
        // periods; for example, 13.78 - 2 leaves a remainder near 0.
        Assert.All(mixes, s => Assert.Equal(0, (s.time - 2) % (60 / 163.0 * 16), 0.02));
    }

    [Fact]
    public void WetMixPlaysRunsOfFourAndEndsWithin240To300Seconds()
    {
        // The 310-second run goes past the 300-second bound, so a piece that failed to stop would
        // show up in the last check.
        string[] lines = Scene.Play("md_18_wet_mix " + Scene.Names("sound", 10) + " --seconds 310");
        var sounds = Scene.Sounds(lines);

        var loop = sounds.Where(s => s.source == "sound2").ToList();
        Assert.All(loop, s => Assert.Equal("md_wet_loop_2bars", s.clip));
        // Each loop start matches one "doingPattern: " log line.
        Assert.Equal(loop.Count, lines.Count(l => l.StartsWith("doingPattern: ")));
        // Because i steps by 4, only the plays inside a run are chained, and the gap between runs
        // is left unchecked; Math.Min keeps a short last run in range, so 10 plays give runs 0-3,
        // 4-7 and 8-9.
        for (int i = 0; i < loop.Count; i += 4)   // a run: four plays back to back, but the object's own end may cut the last
            for (int j = i + 1; j < Math.Min(i + 4, loop.Count); j++)
                Assert.Equal(loop[j - 1].time + 1 / loop[j - 1].pitch, loop[j].time, 0.02);
        Assert.Contains(loop, s => s.pitch > 1);   // from all 24 pitches, not only the lowest eight
        Assert.Contains(sounds, s => s.time > 230);
        Assert.DoesNotContain(sounds, s => s.time > 300);
    }

    [Fact]
    public void MataMadaSukiSchedulesEightBarClipsAndEndsWithin480To540Seconds()
    {
        string[] lines = Scene.Play("md_16_mata_mada_suki " + Scene.Names("sound", 11) + " --parent md_16_parent --seconds 560");
        var sounds = Scene.Sounds(lines);

        var told = lines.Where(l => l.StartsWith("sound1 playing ")).ToList();
        var scheduled = sounds.Where(s => s.source.StartsWith("ClipPlayer")).ToList();
        // Each "sound1 playing" announcement matches one scheduled clip, in the same order, which
        // the loop below relies on when pairing told[i] with scheduled[i].
        Assert.Equal(told.Count, scheduled.Count);
        for (int i = 0; i < scheduled.Count; i++)   // 32 beats at 85 bpm apart, on the two ClipPlayers in turn
        {
            Assert.Equal("sound1 playing " + scheduled[i].clip + " (UnityEngine.AudioClip) next go round", told[i]);
            Assert.Equal("ClipPlayer" + i % 2, scheduled[i].source);
            // The period is 60/85*32 ≈ 22.59 s, so i=0 falls at 2 s on ClipPlayer0, i=1 at 24.59 s
            // on ClipPlayer1 and i=2 at 47.18 s on ClipPlayer0 again.
            Assert.Equal(2 + i * 60 / 85.0 * 32, scheduled[i].time, 0.02);
        }
        // parts[n - 2] maps sound2 to sound11 onto the clip suffixes, so sound2 expects 2bars_kick
        // and sound11 expects melody3.
        string[] parts = { "2bars_kick", "2bars_rim&snare", "2bars_hihat", "2bars_crash", "8bars_hihat", "8bars_rim&snare", "8bars_bass", "melody1", "melody2", "melody3" };
        for (int n = 2; n <= 11; n++)
            Assert.All(sounds.Where(s => s.source == "sound" + n), s => Assert.Equal("mata_mada_suki_" + parts[n - 2], s.clip));
        Assert.Contains(sounds, s => s.time > 470);
        Assert.DoesNotContain(sounds, s => s.time > 540);
        Assert.Contains(sounds, s => s.source != "sound2" && s.source != "sound8" && s.pitch > 1);   // from all 30 pitches, not only the lowest eight
    }

    [Fact]
    public void MataMadaSukiParentBroadcastsChangeIntroThatNoScriptReceives()
    {
        // The argument at 10 seconds sends broadcastChangeIntro, and Assert.Single requires the
        // engine's no-receiver line to be printed exactly once.
        string[] lines = Scene.Play("md_16_mata_mada_suki " + Scene.Names("sound", 11) + " --parent md_16_parent --seconds 20 --send 10:broadcastChangeIntro");

        Assert.Single(lines, "BroadcastMessage changeIntro has no receiver!");
    }

    [Fact]
    public void PolysNeverEnd()
    {
        var sounds = Scene.Sounds(Scene.Play("md_17_polys " + Scene.Names("sound", 11) + " --seconds 600"));

        var scheduled = sounds.Where(s => s.source.StartsWith("ClipPlayer")).ToList();
        for (int i = 0; i < scheduled.Count; i++)
            Assert.Equal(2 + i * 60 / 85.0 * 32, scheduled[i].time, 0.02);
        Assert.Matches("^mata_mada_suki_8bars_([1-9]|10)$", scheduled[0].clip);
        // Both starts after 560 s fall past the 540-second bound that mata_mada_suki keeps, across
        // the 600-second run.
        Assert.Contains(sounds, s => s.time > 560 && s.source.StartsWith("ClipPlayer"));
        Assert.Contains(sounds, s => s.time > 560 && s.source.StartsWith("sound"));
        Assert.Contains(sounds, s => s.source != "sound2" && s.source != "sound8" && s.pitch > 1);   // from all 30 pitches, not only the lowest eight
    }

    [Theory]
    [InlineData(typeof(md_16_mata_mada_suki), 480)]
    [InlineData(typeof(md_17_polys), 480)]
    [InlineData(typeof(md_18_wet_mix), 240)]
    public void ClipPlayersSwitchTheChorusOfTheOneThatPlaysAndReachTheTwelfthDelay(Type script, int seconds)
    {
        // Resets the shared engine and seeds Unity's random stream, so the filter switches repeat
        // from run to run.
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        Component sound1 = new GameObject("sound1").AddComponent(script);
        // The field is read again at each call, so a filter array that is replaced during play is
        // still seen.
        object Field(string name) => Scene.Field(sound1, name);
        HashSet<float> delays = new HashSet<float>();
        Scene.Capture(() =>
        {
            for (int second = 0; second < seconds; second++)   // its filters are switched in pairs: high-pass and chorus together
            {
                // The filters are sampled once per simulated second, so a state that begins and
                // ends within one second is never seen.
                Engine.Run(1);
                // The sequences compare index by index, so the two arrays must have the same
                // length and each high-pass filter's enabled flag must equal the chorus filter's
                // flag at the same index.
                Assert.Equal(((AudioHighPassFilter[])Field("hpfArray")).Select(f => f.enabled), ((AudioChorusFilter[])Field("chorusArray")).Select(f => f.enabled));
                delays.UnionWith(((AudioEchoFilter[])Field("delayArray")).Select(f => f.delay));
            }
        });
        // Index 11 is the twelfth quantized delay, and the float must exactly equal a delay held
        // by some echo filter at one of the sampled seconds.
        Assert.Contains(((float[])Field("quantizedDelays"))[11], delays);
    }

    [Fact]
    public void AmenV1PlaysThirtyTwoBarPatternsBackToBackAndEndsWithin300To360Seconds()
    {
        string[] lines = Scene.Play("md_amen_v1 " + Scene.Names("sound", 24) + " --seconds 370");
        var sounds = Scene.Sounds(lines);

        var patterns = sounds.Where(s => s.source == "sound9").ToList();
        Assert.Equal(patterns.Count, lines.Count(l => l == "sound9 played"));
        Assert.Equal((0, 1), (patterns[0].time, patterns[0].from));   // the whole clip first
        for (int i = 1; i < patterns.Count; i++)
            Assert.Equal(patterns[i - 1].time + 1, patterns[i].time, 0.02);
        for (int n = 1; n <= 8; n++)
            Assert.All(sounds.Where(s => s.source == "sound" + n), s => Assert.Equal("welviza_808_112bpm_halfs_" + n, s.clip));
        Assert.All(sounds.Where(s => s.source == "sound10"), s => Assert.Equal("welviza_lewis_break_112bpm_bass", s.clip));
        Assert.Contains(sounds, s => s.source == "sound12" && s.clip == "welviza_lewis_break_112bpm_organ");
        // Substring(5) drops the "sound" prefix to get the object's number, so a source such as
        // sound14 parses to 14.
        Assert.DoesNotContain(sounds, s => int.Parse(s.source.Substring(5)) > 13);   // sound14-24 load no clip
        Assert.Contains(sounds, s => s.time > 295);
        Assert.DoesNotContain(sounds, s => s.time > 360);
    }

    [Fact]
    public void DnbOriginalSamplePlaysTheWholeBreakFirstThenFragments()
    {
        string[] lines = Scene.Play("v2_dnb1 Mids Lows Highs OriginalSample Cymbals Bass Strings1 Strings2 Strings3 --seconds 370", seed: 7);
        var sounds = Scene.Sounds(lines);

        var original = sounds.Where(s => s.source == "OriginalSample").ToList();
        // The tuple compares start time, start sample and volume together, with the volume 0.75f
        // compared exactly.
        Assert.Equal((0, 1, 0.75f), (original[0].time, original[0].from, original[0].volume));
        // The expected text must equal the printed line character for character, including its
        // spacing.
        Assert.Equal("OriginalSample playing length of  44100, from startTime of 1", lines.First(l => l.StartsWith("OriginalSample playing")));
        Assert.True(original.Count > 1);
        foreach (string name in new[] { "Mids", "Lows", "Highs", "OriginalSample" })
            Assert.All(sounds.Where(s => s.source == name), s => Assert.Equal("dnb1long_8bars_89point75bpm", s.clip));
        Assert.All(sounds.Where(s => s.source == "Cymbals"), s => Assert.Equal("dnb1longcymbals_hpf", s.clip));
        Assert.All(sounds.Where(s => s.source == "Bass"), s => Assert.Equal("bass_c", s.clip));
        Assert.All(sounds.Where(s => s.source.StartsWith("Strings")), s => Assert.Equal("juno_string_C", s.clip));
        // InRange is inclusive, so the lowest Lows pitch of 0.03125 and the highest Highs pitch of
        // 4 both pass.
        Assert.All(sounds.Where(s => s.source == "Lows"), s => Assert.InRange(s.pitch, 0.03125f, 0.5f));
        Assert.All(sounds.Where(s => s.source == "Highs"), s => Assert.InRange(s.pitch, 1.75f, 4f));
        Assert.Contains(sounds, s => s.time > 295);
        Assert.DoesNotContain(sounds, s => s.time > 360);
    }
}
