/*
 * Plays one-shot clips at intervals, with random pitch and random volume, and the GameObject's
 * name decides which of 26 voices this instance is. Start adds an AudioSource and echo, chorus and
 * high-pass filters to the object, loads clips from Resources, and maps the name to a clip and a
 * number. That number then decides which filters are on. InvokeRepeating drives tickTock once a
 * second, which advances the seconds counter that Update's schedule tests read. Update handles the
 * mute and filter keys, sweeps the high-pass cutoff, and starts the voice when its interval test
 * passes and the source is idle, rolling new chorus or echo settings just before each play.
 */
using UnityEngine;

public class md_pa_bleep : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with a newly added AudioSource, so a reference set in the Inspector is
    /// not the one that plays.
    /// </summary>
    public AudioSource aud;

    /// <summary>
    /// Start loads only sound1 to sound13 and sound24 to sound28. No voice takes its clip from
    /// sound14 to sound23.
    /// </summary>
    public AudioClip sound1;

    public AudioClip sound2;

    public AudioClip sound3;

    public AudioClip sound4;

    public AudioClip sound5;

    public AudioClip sound6;

    public AudioClip sound7;

    public AudioClip sound8;

    public AudioClip sound9;

    public AudioClip sound10;

    public AudioClip sound11;

    public AudioClip sound12;

    public AudioClip sound13;

    public AudioClip sound14;

    public AudioClip sound15;

    public AudioClip sound16;

    public AudioClip sound17;

    public AudioClip sound18;

    public AudioClip sound19;

    public AudioClip sound20;

    public AudioClip sound21;

    public AudioClip sound22;

    public AudioClip sound23;

    public AudioClip sound24;

    public AudioClip sound25;

    public AudioClip sound26;

    public AudioClip sound27;

    public AudioClip sound28;

    /// <summary>
    /// Voice number 1 to 26, set from the object name in Start. It stays 0 for any other name, and
    /// then no filter group below matches.
    /// </summary>
    private int nameNumber;

    /// <summary>
    /// The value of seconds at the last play, starting at 0. Update adds it to seconds in the
    /// interval test, so after a play on a multiple of the interval, the next play falls on the
    /// following multiple.
    /// </summary>
    private int lastPlayed;

    /// <summary>
    /// Echo filter for voices 9 to 26. delayPedal rolls new settings for it before each play.
    /// </summary>
    public AudioEchoFilter dubber;

    /// <summary>
    /// Chorus for voices 1 to 8. chorusPedal rolls new settings for it before each play.
    /// </summary>
    public AudioChorusFilter chorus;

    /// <summary>
    /// High-pass filter whose cutoff Update sweeps between 10 and 20000 while it is enabled.
    /// </summary>
    public AudioHighPassFilter hpf;

    /// <summary>
    /// Cutoff change per frame, +1 or -1. Its sign flips at each end of the sweep, so the sweep
    /// speed follows the frame rate.
    /// </summary>
    public float hpfInc;

    /// <summary>
    /// True while the cutoff is rising. It makes the sign flip happen once per end, not on every
    /// frame the cutoff sits past a bound.
    /// </summary>
    public bool hpfDir;

    /// <summary>
    /// While true, no voice starts. E sets it, the run-time limit in Update sets it, and key 1
    /// toggles it only on sound1.
    /// </summary>
    private bool audMute;

    private string soundName;

    /// <summary>
    /// Lower and upper bounds for the random volume of each play, set in Start to 0.05 and 0.25.
    /// </summary>
    private float volumeMin;

    private float volumeMax;

    private float thisVolume;

    private string panDirection;

    private float panInc;
    void Start()
    {
        // The first tick comes one second after Start and then repeats every second, so seconds
        // reaches 30 about one second in.
        InvokeRepeating("tickTock", 1, 1);
        // The components are added, not looked up, so each Start gives the object a fresh source
        // and a fresh filter set.
        aud = gameObject.AddComponent<AudioSource>();
        dubber = gameObject.AddComponent<AudioEchoFilter>();
        chorus = gameObject.AddComponent<AudioChorusFilter>();
        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        // All filters start off. The nameNumber groups below switch on the ones each voice uses.
        dubber.enabled = false;
        chorus.enabled = false;
        hpf.enabled = false;
        // The cutoff starts at the low end of Update's sweep, and with hpfDir true it climbs
        // first.
        hpf.cutoffFrequency = 10;
        hpf.highpassResonanceQ = 5;
        hpfInc = 1f;
        hpfDir = true;
        aud.reverbZoneMix = 1f;
        // Resources.Load returns null for a path with no asset, and the cast passes that null
        // through to the slot.
        sound1 = (AudioClip) Resources.Load("Sounds/pa_bleep_md1");
        sound2 = (AudioClip) Resources.Load("Sounds/pa_bleep_md2");
        sound3 = (AudioClip) Resources.Load("Sounds/pa_bleep_md3");
        sound4 = (AudioClip) Resources.Load("Sounds/pa_bleep_md4");
        sound5 = (AudioClip) Resources.Load("Sounds/pa_bleep_md5");
        sound6 = (AudioClip) Resources.Load("Sounds/pa_bleep_md6");
        sound7 = (AudioClip) Resources.Load("Sounds/pa_bleep_md7");
        sound8 = (AudioClip) Resources.Load("Sounds/pa_bleep_md8");
        sound9 = (AudioClip) Resources.Load("Sounds/pa_bleep_md9");
        sound10 = (AudioClip) Resources.Load("Sounds/pa_bleep_md10");
        sound11 = (AudioClip) Resources.Load("Sounds/pa_bleep_md11");
        sound12 = (AudioClip) Resources.Load("Sounds/pa_bleep_md12");
        sound13 = (AudioClip) Resources.Load("Sounds/pa_bleep_md13");
        sound24 = (AudioClip) Resources.Load("Sounds/md_pa_modular4");
        sound25 = (AudioClip) Resources.Load("Sounds/md_pa_modular5");
        sound26 = (AudioClip) Resources.Load("Sounds/md_pa_modular6");
        sound27 = (AudioClip) Resources.Load("Sounds/evteno_pad_classic1-A3");
        sound28 = (AudioClip) Resources.Load("Sounds/chimes_kind_of_in_A");
        // Name-to-clip map: sound1 to sound8 share sound27, and sound9 and sound10 share sound28.
        // sound11 to sound23 take sound1 to sound13 (name number minus ten), and sound24 to
        // sound26 take the slot of the same number. Any other name leaves aud.clip unset.
        if (name == "sound1")
            aud.clip = sound27;
        if (name == "sound2")
            aud.clip = sound27;
        if (name == "sound3")
            aud.clip = sound27;
        if (name == "sound4")
            aud.clip = sound27;
        if (name == "sound5")
            aud.clip = sound27;
        if (name == "sound6")
            aud.clip = sound27;
        if (name == "sound7")
            aud.clip = sound27;
        if (name == "sound8")
            aud.clip = sound27;
        if (name == "sound9")
            aud.clip = sound28;
        if (name == "sound10")
            aud.clip = sound28;
        if (name == "sound11")
            aud.clip = sound1;
        if (name == "sound12")
            aud.clip = sound2;
        if (name == "sound13")
            aud.clip = sound3;
        if (name == "sound14")
            aud.clip = sound4;
        if (name == "sound15")
            aud.clip = sound5;
        if (name == "sound16")
            aud.clip = sound6;
        if (name == "sound17")
            aud.clip = sound7;
        if (name == "sound18")
            aud.clip = sound8;
        if (name == "sound19")
            aud.clip = sound9;
        if (name == "sound20")
            aud.clip = sound10;
        if (name == "sound21")
            aud.clip = sound11;
        if (name == "sound22")
            aud.clip = sound12;
        if (name == "sound23")
            aud.clip = sound13;
        if (name == "sound24")
            aud.clip = sound24;
        if (name == "sound25")
            aud.clip = sound25;
        if (name == "sound26")
            aud.clip = sound26;
        // nameNumber is read only by the filter groups below. Update tests the name string itself.
        if (name == "sound1")
            nameNumber = 1;
        if (name == "sound2")
            nameNumber = 2;
        if (name == "sound3")
            nameNumber = 3;
        if (name == "sound4")
            nameNumber = 4;
        if (name == "sound5")
            nameNumber = 5;
        if (name == "sound6")
            nameNumber = 6;
        if (name == "sound7")
            nameNumber = 7;
        if (name == "sound8")
            nameNumber = 8;
        if (name == "sound9")
            nameNumber = 9;
        if (name == "sound10")
            nameNumber = 10;
        if (name == "sound11")
            nameNumber = 11;
        if (name == "sound12")
            nameNumber = 12;
        if (name == "sound13")
            nameNumber = 13;
        if (name == "sound14")
            nameNumber = 14;
        if (name == "sound15")
            nameNumber = 15;
        if (name == "sound16")
            nameNumber = 16;
        if (name == "sound17")
            nameNumber = 17;
        if (name == "sound18")
            nameNumber = 18;
        if (name == "sound19")
            nameNumber = 19;
        if (name == "sound20")
            nameNumber = 20;
        if (name == "sound21")
            nameNumber = 21;
        if (name == "sound22")
            nameNumber = 22;
        if (name == "sound23")
            nameNumber = 23;
        if (name == "sound24")
            nameNumber = 24;
        if (name == "sound25")
            nameNumber = 25;
        if (name == "sound26")
            nameNumber = 26;
        // Ratios for AudioSource.pitch. Index 18 is 1, index 12 is 0.5 and index 24 is 2. The
        // field initializer has already built the 43-slot array even though its declaration sits
        // below Start, and every index written here must stay under 43.
        quantizedPitches[0] = 0.125f;
        quantizedPitches[1] = 0.140625f;
        quantizedPitches[2] = 0.15625f;
        quantizedPitches[3] = 0.166625f;
        quantizedPitches[4] = 0.1875f;
        quantizedPitches[5] = 0.208375f;
        quantizedPitches[6] = 0.25f;
        quantizedPitches[7] = 0.28125f;
        quantizedPitches[8] = 0.3125f;
        quantizedPitches[9] = 0.33325f;
        quantizedPitches[10] = 0.375f;
        quantizedPitches[11] = 0.41675f;
        quantizedPitches[12] = 0.5f;
        quantizedPitches[13] = 0.5625f;
        quantizedPitches[14] = 0.625f;
        quantizedPitches[15] = 0.666f;
        quantizedPitches[16] = 0.75f;
        quantizedPitches[17] = 0.8335f;
        quantizedPitches[18] = 1f;
        quantizedPitches[19] = 1.125f;
        quantizedPitches[20] = 1.25f;
        quantizedPitches[21] = 1.333f;
        quantizedPitches[22] = 1.5f;
        quantizedPitches[23] = 1.667f;
        quantizedPitches[24] = 2;
        quantizedPitches[25] = 2.25f;
        quantizedPitches[26] = 2.5f;
        quantizedPitches[27] = 2.666f;
        quantizedPitches[28] = 3f;
        quantizedPitches[29] = 3.334f;
        quantizedPitches[30] = 4f;
        quantizedPitches[31] = 4.5f;
        quantizedPitches[32] = 5f;
        quantizedPitches[33] = 5.332f;
        quantizedPitches[34] = 6f;
        quantizedPitches[35] = 6.668f;
        quantizedPitches[36] = 8f;
        quantizedPitches[37] = 9f;
        quantizedPitches[38] = 10f;
        quantizedPitches[39] = 10.664f;
        quantizedPitches[40] = 12f;
        quantizedPitches[41] = 13.336f;
        quantizedPitches[42] = 16f;
        // Delays for delayPedal. AudioEchoFilter.delay takes milliseconds, so a pick runs from
        // about 67 ms to about 1.6 s.
        quantizedDelays[0] = 1607.143f;
        quantizedDelays[1] = 1071.429f;
        quantizedDelays[2] = 803.571f;
        quantizedDelays[3] = 535.714f;
        quantizedDelays[4] = 401.786f;
        quantizedDelays[5] = 357.143f;
        quantizedDelays[6] = 267.857f;
        quantizedDelays[7] = 200.893f;
        quantizedDelays[8] = 178.571f;
        quantizedDelays[9] = 133.929f;
        quantizedDelays[10] = 89.286f;
        quantizedDelays[11] = 66.964f;
        // Filter groups by voice number: voices 1 to 8 get chorus and high-pass, and voices 9 and
        // 10 get echo, all with reverbZoneMix 1. Voices 11 to 26 get echo with reverbZoneMix 0,
        // which keeps them out of reverb zones.
        if (nameNumber >= 1 && nameNumber <= 8)
        {
            dubber.enabled = false;
            chorus.enabled = true;
            hpf.enabled = true;
            aud.reverbZoneMix = 1f;
        }
        if (nameNumber == 9 || nameNumber == 10)
        {
            dubber.enabled = true;
            chorus.enabled = false;
            hpf.enabled = false;
            aud.reverbZoneMix = 1f;
        }
        if (nameNumber >= 11 && nameNumber <= 23)
        {
            dubber.enabled = true;
            chorus.enabled = false;
            hpf.enabled = false;
            aud.reverbZoneMix = 0f;
        }
        if (nameNumber >= 24 && nameNumber <= 26)
        {
            dubber.enabled = true;
            chorus.enabled = false;
            hpf.enabled = false;
            aud.reverbZoneMix = 0f;
        }
        // Whatever the group settings above, sound1 leaves Start with the high-pass on.
        if (name == "sound1")
        {
            hpf.enabled = true;
        }
        volumeMin = 0.05f;
        volumeMax = 0.25f;
        // No play on awake and no looping, so each sound is a single shot started from Update.
        aud.playOnAwake = false;
        // minDistance and maxDistance are both 5555, so a listener within that range hears no
        // distance rolloff. spatialBlend 1 keeps the voice fully 3D.
        aud.maxDistance = 5555f;
        aud.minDistance = 5555f;
        aud.loop = false;
        // Doppler is off, so movement cannot bend the table pitch that Update chooses.
        aud.dopplerLevel = 0f;
        aud.spatialBlend = 1f;
        // Update sets the pitch from the table before every play. This value only holds until the
        // first play.
        aud.pitch = 1f;
    }

    /// <summary>
    /// Built when the component is created, before Start runs. That is why Start can fill it.
    /// </summary>
    private float[] quantizedPitches = new float[43];

    private float[] quantizedDelays = new float[12];

    /// <summary>
    /// Advanced by tickTock. It starts at 29, so the first tick lands on 30, a multiple of sound1's
    /// interval, and sound1 plays at once.
    /// </summary>
    private int seconds = 29;

    private int playChance = 10000;

    private bool firstTime = true;

    private int startTime = 1;

    private int playTime = 22050;
    /// <summary>
    /// Only sound1 logs, once every tenth second, so the count shows once in the log instead of
    /// once per voice.
    /// </summary>
    public void tickTock()
    {
        seconds++;
        if (name == "sound1" && (seconds % 10) == 0)
        {
            Debug.Log("secs: " + seconds.ToString());
        }
    }

    /// <summary>
    /// Rolls new chorus settings before each play of voices 1 to 8 and keeps the dry signal at full
    /// level. The float form of Range can return both of its bounds.
    /// </summary>
    public void chorusPedal()
    {
        chorus.delay = UnityEngine.Random.Range(0.1f, 40f);
        chorus.depth = UnityEngine.Random.Range(0f, .3f);
        chorus.dryMix = 1f;
        chorus.rate = UnityEngine.Random.Range(0.1f, 0.9f);
        chorus.wetMix1 = UnityEngine.Random.Range(0f, .7f);
        chorus.wetMix2 = UnityEngine.Random.Range(0f, .7f);
        chorus.wetMix3 = UnityEngine.Random.Range(0f, .7f);
    }

    /// <summary>
    /// Picks one of the 12 delays (the int form of Range leaves out its upper bound, so the index
    /// is 0 to 11), plus a random decay and wet level, with dry at full.
    /// </summary>
    public void delayPedal()
    {
        dubber.delay = quantizedDelays[UnityEngine.Random.Range(0, quantizedDelays.Length)];
        dubber.decayRatio = UnityEngine.Random.Range(0.7f, 0.99f);
        dubber.dryMix = 1f;
        dubber.wetMix = UnityEngine.Random.Range(0.1f, 0.75f);
    }
    /// <summary>
    /// Update runs every frame, but the schedule tests only change when seconds ticks, so a test
    /// can pass on many frames within one second. isPlaying is what stops those frames from
    /// restarting a sound that is still playing.
    /// </summary>
    void Update()
    {
        // Every instance reads the same key, so E mutes all voices at once. Only sound1 can be
        // unmuted again by key.
        if (Input.GetKeyUp(KeyCode.E))
        {
            audMute = true;
            UnityEngine.Debug.Log("All Sounds Off");
        }
        // Key 1 toggles sound1 alone. Every other instance ignores it.
        if (Input.GetKeyUp(KeyCode.Alpha1) && name == "sound1")
        {
            if (audMute == true)
            {
                audMute = false;
                UnityEngine.Debug.Log("Sound 1 on");
            }
            else
            {
                audMute = true;
                UnityEngine.Debug.Log("Sound 1 off");
            }
        }
        // H toggles the high-pass on every instance, including voices 9 to 26 whose group left it
        // off, and those voices then start sweeping too.
        if (Input.GetKeyUp(KeyCode.H))
        {
            if (hpf.enabled == true)
            {
                hpf.enabled = false;
                UnityEngine.Debug.Log("HPF off");
            }
            else
            {
                hpf.enabled = true;
                UnityEngine.Debug.Log("HPF on");
            }
        }
        // seconds starts at 29, so this trips about 28172 seconds after Start. It is checked every
        // frame, so once tripped, key 1 can no longer keep sound1 unmuted.
        if (seconds > 28200)
        {
            audMute = true;
        }
        // Triangle sweep: rising from 10 at +1, the cutoff reaches 20000, hpfInc becomes -1 and
        // hpfDir false. The cutoff then falls until it is at or below 10, where both flip back.
        if (hpf.enabled == true)
        {
            hpf.cutoffFrequency = hpf.cutoffFrequency + hpfInc;
            if (hpfDir == true && hpf.cutoffFrequency >= 20000)
            {
                hpfInc = hpfInc * -1;
                hpfDir = false;
            }
            else
            {
                if (hpfDir == false && hpf.cutoffFrequency <= 10)
                {
                    hpfInc = hpfInc * -1;
                    hpfDir = true;
                }
            }
        }
        // Play when (lastPlayed + seconds) is a multiple of the voice's interval. For sound1 (30)
        // with lastPlayed 0, the first pass is at 30. lastPlayed then becomes 30, so the next hit
        // is at 60, then 90. A due second that finds the source still playing is skipped until the
        // next multiple.
        if (name == "sound1" && audMute == false && ((lastPlayed + seconds) % 30) == 0 && !aud.isPlaying)
        {
            // Index 12 to 24, because the upper bound 25 is left out, which gives 0.5 to 2 times
            // the normal speed.
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, 25)];
            // The float Range includes both bounds, so the volume is anywhere from 0.05 to 0.25.
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            chorusPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound2" && audMute == false && ((lastPlayed + seconds) % 40) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            chorusPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound3" && audMute == false && ((lastPlayed + seconds) % 50) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            chorusPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        // With an interval that does not divide the start value, the first play waits for the
        // first multiple: 63, then 126.
        if (name == "sound4" && audMute == false && ((lastPlayed + seconds) % 63) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            chorusPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound5" && audMute == false && ((lastPlayed + seconds) % 70) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            chorusPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound6" && audMute == false && ((lastPlayed + seconds) % 83) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            chorusPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound7" && audMute == false && ((lastPlayed + seconds) % 93) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            chorusPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound8" && audMute == false && ((lastPlayed + seconds) % 103) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            chorusPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        // Voices 9 and 10 draw from index 12 to 42, so their pitch runs from 0.5 up to 16, and
        // they use the echo instead of the chorus.
        if (name == "sound9" && audMute == false && ((lastPlayed + seconds) % 110) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, quantizedPitches.Length)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound10" && audMute == false && ((lastPlayed + seconds) % 85) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(12, quantizedPitches.Length)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        // From this voice on, every test draws index 0 to 24 (pitch 0.125 to 2) and rolls new echo
        // settings before playing.
        if (name == "sound11" && audMute == false && ((lastPlayed + seconds) % 105) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound12" && audMute == false && ((lastPlayed + seconds) % 125) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        // At interval 15, the first tick (30) already passes. lastPlayed becomes 30, and the next
        // play falls at 45.
        if (name == "sound13" && audMute == false && ((lastPlayed + seconds) % 15) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound14" && audMute == false && ((lastPlayed + seconds) % 25) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound15" && audMute == false && ((lastPlayed + seconds) % 35) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound16" && audMute == false && ((lastPlayed + seconds) % 45) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound17" && audMute == false && ((lastPlayed + seconds) % 55) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound18" && audMute == false && ((lastPlayed + seconds) % 65) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound19" && audMute == false && ((lastPlayed + seconds) % 75) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound20" && audMute == false && ((lastPlayed + seconds) % 85) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound21" && audMute == false && ((lastPlayed + seconds) % 95) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        // sound22 shares sound11's interval of 105, so unless one of them is skipped while
        // playing, both start on the same seconds.
        if (name == "sound22" && audMute == false && ((lastPlayed + seconds) % 105) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound23" && audMute == false && ((lastPlayed + seconds) % 115) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound24" && audMute == false && ((lastPlayed + seconds) % 125) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        if (name == "sound25" && audMute == false && ((lastPlayed + seconds) % 135) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
        // sound26 has the longest interval, 145: first play at seconds 145, then 290.
        if (name == "sound26" && audMute == false && ((lastPlayed + seconds) % 145) == 0 && !aud.isPlaying)
        {
            aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, 25)];
            aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
            delayPedal();
            aud.Play();
            lastPlayed = seconds;
        }
    }
}
