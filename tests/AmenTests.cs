/*
 * Runs md_amen1 on sound1 to sound25 through Scene.Play and reads the logged plays back. The first
 * test checks when each group first enters, that sound23 plays back to back, and that a single
 * chord on sound25 ends the piece. The second releases number keys to toggle the groups and E to
 * end early, and counts the one line that each affected object logs.
 */
using System.Linq;
using Xunit;

// md_amen1: parts enter in turn, fall silent at times, and all give way to a final chord.
public class AmenTests
{
    [Fact]
    public void PartsEnterInTurnAndAfter720SecondsOnlyTheFinalChordPlays()
    {
        // 800 s leaves room for the chord between 720 and 780 s and for the quiet after it.
        string[] lines = Scene.Play("md_amen1 " + Scene.Names("sound", 25) + " --seconds 800");
        var sounds = Scene.Sounds(lines);

        double FirstStart(int n) => sounds.First(s => s.source == "sound" + n).time;
        for (int n = 12; n <= 22; n++)   // drums from 0 s in 10 s steps
            Assert.True(FirstStart(n) > 10 * (n - 12));
        // sound24 enters only after 120 s.
        Assert.True(FirstStart(24) > 120);
        for (int n = 1; n <= 5; n++)   // bassverbs from 130 s
            Assert.True(FirstStart(n) > 130 + 10 * (n - 1));
        for (int n = 6; n <= 11; n++)   // keen noises from 180 s
            Assert.True(FirstStart(n) > 180 + 10 * (n - 6));
        var outOfSpace = sounds.Where(s => s.source == "sound23").ToList();
        Assert.Equal(0, outOfSpace[0].time);
        // The next start is the previous start plus 1/pitch; for example, pitch 0.5 puts the next
        // play 2 s later. The 0.02 tolerance covers the 1/60 s frame.
        for (int i = 1; i < outOfSpace.Count; i++)   // back to back
            Assert.Equal(outOfSpace[i - 1].time + 1 / outOfSpace[i - 1].pitch, outOfSpace[i].time, 0.02);
        // One line per ten seconds, from 10 to 790.
        Assert.Equal(Enumerable.Range(1, 79).Select(k => k * 10 + " seconds."), lines.Where(l => l.EndsWith(" seconds.")));
        var final = sounds[^1];   // the chord played once, and nothing after it
        Assert.Equal(("sound25", "md_amen_chord1_reverb_stretched", 1f, 1), (final.source, final.clip, final.pitch, final.from));
        Assert.InRange(final.time, 720, 780);
        // Apart from the chord, no play begins after 725 s.
        Assert.DoesNotContain(sounds, s => s.time > 725 && s != final);
    }

    [Fact]
    public void KeysMuteTheirGroupsAndEEndsWithTheFinalChordPlayedThrough()
    {
        // Alpha3 at 5 s and 10 s, Alpha1 at 12 s, Alpha2 at 14 s and E at 30 s.
        string[] lines = Scene.Play("md_amen1 " + Scene.Names("sound", 25) + " --seconds 40 --key 5:Alpha3 --key 10:Alpha3 --key 12:Alpha1 --key 14:Alpha2 --key 30:E");
        var sounds = Scene.Sounds(lines);

        // The two Alpha3 presses give 24 drums lines, Off or On, twelve for each press.
        Assert.Equal(24, lines.Count(l => l == "drums Off" || l == "drums On"));
        // Alpha1 logs On for five bassverbs objects.
        Assert.Equal(5, lines.Count(l => l == "bassverbs On"));
        // Alpha2 logs On for six keen-noises objects.
        Assert.Equal(6, lines.Count(l => l == "keen noises On"));
        // E logs its ending line once for each of the 25 objects.
        Assert.Equal(25, lines.Count(l => l == "Ending Now - stop all sounds, mute all sounds, play final chord"));
        var chord = sounds.Where(s => s.time >= 30).ToList();
        Assert.All(chord, s => Assert.Equal(("sound25", 1f, 1), (s.source, s.pitch, s.from)));
        Assert.Equal(new[] { 30 }, chord.Select(s => (int)s.time));   // played once
    }
}
