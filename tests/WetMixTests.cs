using System.Linq;
using Xunit;

public class WetMixTests
{
    [Fact]
    public void Sound1SchedulesMixClipsAndSound6PlaysTheHiHatBackToBack()
    {
        string[] lines = Scene.Play("md_18_wet_mix sound1 sound6 --seconds 20");
        var sounds = Scene.Sounds(lines);

        var hihat = sounds.Where(s => s.source == "sound6").ToList();
        Assert.All(hihat, s => Assert.Equal("md_wet_hhclose_2bars", s.clip));
        Assert.Equal(0, hihat[0].time);
        for (int i = 1; i < hihat.Count; i++)   // each starts the frame the last one ends
            Assert.Equal(hihat[i - 1].time + 1 / hihat[i - 1].pitch, hihat[i].time, 0.02);
        Assert.Equal(hihat.Count, lines.Count(l => l.StartsWith("pitch counter: ")));

        // every 16 beats at 163 bpm sound1 either schedules a mix clip on a ClipPlayer child or says it won't
        var mixes = sounds.Where(s => s.source.StartsWith("ClipPlayer")).ToList();
        Assert.Equal(4, mixes.Count + lines.Count(l => l == "not playing anything in next go round"));
        Assert.All(mixes, s => Assert.Matches("^md_wet_mix([1-9]|1[0-2])$", s.clip));
        Assert.All(mixes, s => Assert.Equal(0, (s.time - 2) % (60 / 163.0 * 16), 0.02));
    }
}
