/*
 * Plays an endless, randomized ambient piece in Unity: a low piano note alternates with three-note
 * piano chords, laid over atmosphere and rain beds that restart whenever they finish. Start loads
 * every sample through Resources, adds nine AudioSources to this GameObject, and sets their first
 * clips, volumes, pitches and reverb-zone mix. Update then polls every frame. It toggles mute on
 * the M key, restarts or fades the atmosphere, and ramps the rain volume up and down. Once all
 * four piano sources are silent, it starts the next piano event, with the playFund flag choosing
 * between the single note and the chord. The chord's random pitch draws also set the pitch of the
 * rain and atmosphere sources, and a once-per-second repeating call keeps a logged seconds
 * counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attach to a GameObject: every AudioSource is created on that same object at runtime, so none
/// need to be set up in the editor. Fields declared further down, such as the volume limits and
/// oneHertz, are initialized when the component is constructed, so Start can already read them even
/// though they appear after it in the source.
/// </summary>
public class md_piano_chord : MonoBehaviour
{
    //Audio sources
    AudioSource audFundamental, audChord1, audChord2, audChord3;
    /// <summary>
    /// These four sources play the ambient layers. The three strings sources get a clip, a volume
    /// and a pitch, while atmos and rain are started and kept going from Update.
    /// </summary>
    AudioSource audStrings1, audStrings2, audStrings3, audAtmos, audRain;

    //Audio clips
    private AudioClip soundAsharp1f, soundAsharp1ff, soundAsharp1mf, soundAsharp1p;
    private AudioClip soundA0f, soundA0ff, soundA0mf, soundA0p;
    private AudioClip soundA1f, soundA1ff, soundA1mf, soundA1p;
    private AudioClip soundA2f, soundA2ff, soundA2mf, soundA2p;
    private AudioClip soundA3f, soundA3ff, soundA3mf, soundA3p;
    private AudioClip soundA4f, soundA4ff, soundA4mf, soundA4p;
    private AudioClip soundB5f, soundB5ff, soundB5mf, soundB5p;
    private AudioClip soundB6f, soundB6ff, soundB6mf, soundB6p;
    private AudioClip soundCsharp0f, soundCsharp0ff, soundCsharp0mf, soundCsharp0p;
    private AudioClip soundC1f, soundC1ff, soundC1mf, soundC1p;
    private AudioClip soundC2f, soundC2ff, soundC2mf, soundC2p;
    private AudioClip soundC3f, soundC3ff, soundC3mf, soundC3p;
    private AudioClip soundC4f, soundC4ff, soundC4mf, soundC4p;
    private AudioClip soundC5f, soundC5ff, soundC5mf, soundC5p;
    private AudioClip soundDsharp1f, soundDsharp1ff, soundDsharp1mf, soundDsharp1p;
    private AudioClip soundDsharp2f, soundDsharp2ff, soundDsharp2mf, soundDsharp2p;
    private AudioClip soundDsharp3f, soundDsharp3ff, soundDsharp3mf, soundDsharp3p;
    private AudioClip soundDsharp4f, soundDsharp4ff, soundDsharp4mf, soundDsharp4p;
    private AudioClip soundDsharp5f, soundDsharp5ff, soundDsharp5mf, soundDsharp5p;
    private AudioClip soundD6f, soundD6ff, soundD6mf, soundD6p;
    private AudioClip soundE0f, soundE0ff, soundE0mf, soundE0p;
    private AudioClip soundFsharp1f, soundFsharp1ff, soundFsharp1mf, soundFsharp1p;
    private AudioClip soundFsharp2f, soundFsharp2ff, soundFsharp2mf, soundFsharp2p;
    private AudioClip soundFsharp3f, soundFsharp3ff, soundFsharp3mf, soundFsharp3p;
    private AudioClip soundFsharp4f, soundFsharp4ff, soundFsharp4mf, soundFsharp4p;
    private AudioClip soundFsharp5f, soundFsharp5ff, soundFsharp5mf, soundFsharp5p;
    private AudioClip soundF6f, soundF6ff, soundF6mf, soundF6p;
    private AudioClip soundGsharp5f, soundGsharp5ff, soundGsharp5mf, soundGsharp5p;
    private AudioClip soundGsharp6f, soundGsharp6ff, soundGsharp6mf, soundGsharp6p;
    private AudioClip soundG0f, soundG0ff, soundG0mf, soundG0p;

    /// <summary>
    /// The single clips used by the ambient layers: strings goes to all three strings sources,
    /// atmos and rain each to their own source.
    /// </summary>
    private AudioClip strings, atmos, rain;

    //Timer
    float secs = 0f;

    /// <summary>
    /// The order of the steps matters: clips are loaded first, sources are added next, and only
    /// then are clips and settings assigned to the sources. Update dereferences audAtmos and
    /// audRain on every frame without null checks, so both sources must exist by the end of Start.
    /// </summary>
    void Start()
	{
        // The repeating call is bound by the method name as a string, starting one second in and
        // repeating every second. If tickTock is renamed, the counter silently stops, because the
        // compiler does not check the string.
        InvokeRepeating("tickTock", 1f, 1f);

        // Resources.Load resolves these paths inside a Resources folder of the project. The "as
        // AudioClip" cast yields null when the asset is missing or is not an audio clip, so a
        // wrong path shows up as a silent or empty source later rather than as an error here.
        soundAsharp1f = Resources.Load("Sounds/Grand Piano/GrandPiano A#1 f") as AudioClip;
        soundAsharp1ff = Resources.Load("Sounds/Grand Piano/GrandPiano A#1 ff") as AudioClip;
        soundAsharp1mf = Resources.Load("Sounds/Grand Piano/GrandPiano A#1 mf") as AudioClip;
        soundAsharp1p = Resources.Load("Sounds/Grand Piano/GrandPiano A#1 p") as AudioClip;
        soundA0f = Resources.Load("Sounds/Grand Piano/GrandPiano A0 f") as AudioClip;
        soundA0ff = Resources.Load("Sounds/Grand Piano/GrandPiano A0 ff") as AudioClip;
        soundA0mf = Resources.Load("Sounds/Grand Piano/GrandPiano A0 mf") as AudioClip;
        soundA0p = Resources.Load("Sounds/Grand Piano/GrandPiano A0 p") as AudioClip;
        soundA1f = Resources.Load("Sounds/Grand Piano/GrandPiano A1 f") as AudioClip;
        soundA1ff = Resources.Load("Sounds/Grand Piano/GrandPiano A1 ff") as AudioClip;
        soundA1mf = Resources.Load("Sounds/Grand Piano/GrandPiano A1 mf") as AudioClip;
        soundA1p = Resources.Load("Sounds/Grand Piano/GrandPiano A1 p") as AudioClip;
        soundA2f = Resources.Load("Sounds/Grand Piano/GrandPiano A2 f") as AudioClip;
        soundA2ff = Resources.Load("Sounds/Grand Piano/GrandPiano A2 ff") as AudioClip;
        soundA2mf = Resources.Load("Sounds/Grand Piano/GrandPiano A2 mf") as AudioClip;
        soundA2p = Resources.Load("Sounds/Grand Piano/GrandPiano A2 p") as AudioClip;
        soundA3f = Resources.Load("Sounds/Grand Piano/GrandPiano A3 f") as AudioClip;
        soundA3ff = Resources.Load("Sounds/Grand Piano/GrandPiano A3 ff") as AudioClip;
        soundA3mf = Resources.Load("Sounds/Grand Piano/GrandPiano A3 mf") as AudioClip;
        soundA3p = Resources.Load("Sounds/Grand Piano/GrandPiano A3 p") as AudioClip;
        soundA4f = Resources.Load("Sounds/Grand Piano/GrandPiano A4 f") as AudioClip;
        soundA4ff = Resources.Load("Sounds/Grand Piano/GrandPiano A4 ff") as AudioClip;
        soundA4mf = Resources.Load("Sounds/Grand Piano/GrandPiano A4 mf") as AudioClip;
        soundA4p = Resources.Load("Sounds/Grand Piano/GrandPiano A4 p") as AudioClip;
        soundB5f = Resources.Load("Sounds/Grand Piano/GrandPiano B5 f") as AudioClip;
        soundB5ff = Resources.Load("Sounds/Grand Piano/GrandPiano B5 ff") as AudioClip;
        soundB5mf = Resources.Load("Sounds/Grand Piano/GrandPiano B5 mf") as AudioClip;
        soundB5p = Resources.Load("Sounds/Grand Piano/GrandPiano B5 p") as AudioClip;
        soundB6f = Resources.Load("Sounds/Grand Piano/GrandPiano B6 f") as AudioClip;
        soundB6ff = Resources.Load("Sounds/Grand Piano/GrandPiano B6 ff") as AudioClip;
        soundB6mf = Resources.Load("Sounds/Grand Piano/GrandPiano B6 mf") as AudioClip;
        soundB6p = Resources.Load("Sounds/Grand Piano/GrandPiano B6 p") as AudioClip;
        soundCsharp0f = Resources.Load("Sounds/Grand Piano/GrandPiano C#0 f") as AudioClip;
        soundCsharp0ff = Resources.Load("Sounds/Grand Piano/GrandPiano C#0 ff") as AudioClip;
        soundCsharp0mf = Resources.Load("Sounds/Grand Piano/GrandPiano C#0 mf") as AudioClip;
        soundCsharp0p = Resources.Load("Sounds/Grand Piano/GrandPiano C#0 p") as AudioClip;
        soundC1f = Resources.Load("Sounds/Grand Piano/GrandPiano C1 f") as AudioClip;
        soundC1ff = Resources.Load("Sounds/Grand Piano/GrandPiano C1 ff") as AudioClip;
        soundC1mf = Resources.Load("Sounds/Grand Piano/GrandPiano C1 mf") as AudioClip;
        soundC1p = Resources.Load("Sounds/Grand Piano/GrandPiano C1 p") as AudioClip;
        soundC2f = Resources.Load("Sounds/Grand Piano/GrandPiano C2 f") as AudioClip;
        soundC2ff = Resources.Load("Sounds/Grand Piano/GrandPiano C2 ff") as AudioClip;
        soundC2mf = Resources.Load("Sounds/Grand Piano/GrandPiano C2 mf") as AudioClip;
        soundC2p = Resources.Load("Sounds/Grand Piano/GrandPiano C2 p") as AudioClip;
        soundC3f = Resources.Load("Sounds/Grand Piano/GrandPiano C3 f") as AudioClip;
        soundC3ff = Resources.Load("Sounds/Grand Piano/GrandPiano C3 ff") as AudioClip;
        soundC3mf = Resources.Load("Sounds/Grand Piano/GrandPiano C3 mf") as AudioClip;
        soundC3p = Resources.Load("Sounds/Grand Piano/GrandPiano C3 p") as AudioClip;
        soundC4f = Resources.Load("Sounds/Grand Piano/GrandPiano C4 f") as AudioClip;
        soundC4ff = Resources.Load("Sounds/Grand Piano/GrandPiano C4 ff") as AudioClip;
        soundC4mf = Resources.Load("Sounds/Grand Piano/GrandPiano C4 mf") as AudioClip;
        soundC4p = Resources.Load("Sounds/Grand Piano/GrandPiano C4 p") as AudioClip;
        soundC5f = Resources.Load("Sounds/Grand Piano/GrandPiano C5 f") as AudioClip;
        soundC5ff = Resources.Load("Sounds/Grand Piano/GrandPiano C5 ff") as AudioClip;
        soundC5mf = Resources.Load("Sounds/Grand Piano/GrandPiano C5 mf") as AudioClip;
        soundC5p = Resources.Load("Sounds/Grand Piano/GrandPiano C5 p") as AudioClip;
        soundDsharp1f = Resources.Load("Sounds/Grand Piano/GrandPiano D#1 f") as AudioClip;
        soundDsharp1ff = Resources.Load("Sounds/Grand Piano/GrandPiano D#1 ff") as AudioClip;
        soundDsharp1mf = Resources.Load("Sounds/Grand Piano/GrandPiano D#1 mf") as AudioClip;
        soundDsharp1p = Resources.Load("Sounds/Grand Piano/GrandPiano D#1 p") as AudioClip;
        soundDsharp2f = Resources.Load("Sounds/Grand Piano/GrandPiano D#2 f") as AudioClip;
        soundDsharp2ff = Resources.Load("Sounds/Grand Piano/GrandPiano D#2 ff") as AudioClip;
        soundDsharp2mf = Resources.Load("Sounds/Grand Piano/GrandPiano D#2 mf") as AudioClip;
        soundDsharp2p = Resources.Load("Sounds/Grand Piano/GrandPiano D#2 p") as AudioClip;
        soundDsharp3f = Resources.Load("Sounds/Grand Piano/GrandPiano D#3 f") as AudioClip;
        soundDsharp3ff = Resources.Load("Sounds/Grand Piano/GrandPiano D#3 ff") as AudioClip;
        soundDsharp3mf = Resources.Load("Sounds/Grand Piano/GrandPiano D#3 mf") as AudioClip;
        soundDsharp3p = Resources.Load("Sounds/Grand Piano/GrandPiano D#3 p") as AudioClip;
        soundDsharp4f = Resources.Load("Sounds/Grand Piano/GrandPiano D#4 f") as AudioClip;
        soundDsharp4ff = Resources.Load("Sounds/Grand Piano/GrandPiano D#4 ff") as AudioClip;
        soundDsharp4mf = Resources.Load("Sounds/Grand Piano/GrandPiano D#4 mf") as AudioClip;
        soundDsharp4p = Resources.Load("Sounds/Grand Piano/GrandPiano D#4 p") as AudioClip;
        soundDsharp5f = Resources.Load("Sounds/Grand Piano/GrandPiano D#5 f") as AudioClip;
        soundDsharp5ff = Resources.Load("Sounds/Grand Piano/GrandPiano D#5 ff") as AudioClip;
        soundDsharp5mf = Resources.Load("Sounds/Grand Piano/GrandPiano D#5 mf") as AudioClip;
        soundDsharp5p = Resources.Load("Sounds/Grand Piano/GrandPiano D#5 p") as AudioClip;
        soundD6f = Resources.Load("Sounds/Grand Piano/GrandPiano D6 f") as AudioClip;
        soundD6ff = Resources.Load("Sounds/Grand Piano/GrandPiano D6 ff") as AudioClip;
        soundD6mf = Resources.Load("Sounds/Grand Piano/GrandPiano D6 mf") as AudioClip;
        soundD6p = Resources.Load("Sounds/Grand Piano/GrandPiano D6 p") as AudioClip;
        soundE0f = Resources.Load("Sounds/Grand Piano/GrandPiano E0 f") as AudioClip;
        soundE0ff = Resources.Load("Sounds/Grand Piano/GrandPiano E0 ff") as AudioClip;
        soundE0mf = Resources.Load("Sounds/Grand Piano/GrandPiano E0 mf") as AudioClip;
        soundE0p = Resources.Load("Sounds/Grand Piano/GrandPiano E0 p") as AudioClip;
        soundFsharp1f = Resources.Load("Sounds/Grand Piano/GrandPiano F#1 f") as AudioClip;
        soundFsharp1ff = Resources.Load("Sounds/Grand Piano/GrandPiano F#1 ff") as AudioClip;
        soundFsharp1mf = Resources.Load("Sounds/Grand Piano/GrandPiano F#1 mf") as AudioClip;
        soundFsharp1p = Resources.Load("Sounds/Grand Piano/GrandPiano F#1 p") as AudioClip;
        soundFsharp2f = Resources.Load("Sounds/Grand Piano/GrandPiano F#2 f") as AudioClip;
        soundFsharp2ff = Resources.Load("Sounds/Grand Piano/GrandPiano F#2 ff") as AudioClip;
        soundFsharp2mf = Resources.Load("Sounds/Grand Piano/GrandPiano F#2 mf") as AudioClip;
        soundFsharp2p = Resources.Load("Sounds/Grand Piano/GrandPiano F#2 p") as AudioClip;
        soundFsharp3f = Resources.Load("Sounds/Grand Piano/GrandPiano F#3 f") as AudioClip;
        soundFsharp3ff = Resources.Load("Sounds/Grand Piano/GrandPiano F#3 ff") as AudioClip;
        soundFsharp3mf = Resources.Load("Sounds/Grand Piano/GrandPiano F#3 mf") as AudioClip;
        soundFsharp3p = Resources.Load("Sounds/Grand Piano/GrandPiano F#3 p") as AudioClip;
        soundFsharp4f = Resources.Load("Sounds/Grand Piano/GrandPiano F#4 f") as AudioClip;
        soundFsharp4ff = Resources.Load("Sounds/Grand Piano/GrandPiano F#4 ff") as AudioClip;
        soundFsharp4mf = Resources.Load("Sounds/Grand Piano/GrandPiano F#4 mf") as AudioClip;
        soundFsharp4p = Resources.Load("Sounds/Grand Piano/GrandPiano F#4 p") as AudioClip;
        soundFsharp5f = Resources.Load("Sounds/Grand Piano/GrandPiano F#5 f") as AudioClip;
        soundFsharp5ff = Resources.Load("Sounds/Grand Piano/GrandPiano F#5 ff") as AudioClip;
        soundFsharp5mf = Resources.Load("Sounds/Grand Piano/GrandPiano F#5 mf") as AudioClip;
        soundFsharp5p = Resources.Load("Sounds/Grand Piano/GrandPiano F#5 p") as AudioClip;
        soundF6f = Resources.Load("Sounds/Grand Piano/GrandPiano F6 f") as AudioClip;
        soundF6ff = Resources.Load("Sounds/Grand Piano/GrandPiano F6 ff") as AudioClip;
        soundF6mf = Resources.Load("Sounds/Grand Piano/GrandPiano F6 mf") as AudioClip;
        soundF6p = Resources.Load("Sounds/Grand Piano/GrandPiano F6 p") as AudioClip;
        soundGsharp5f = Resources.Load("Sounds/Grand Piano/GrandPiano G#4 f") as AudioClip;
        soundGsharp5ff = Resources.Load("Sounds/Grand Piano/GrandPiano G#4 ff") as AudioClip;
        soundGsharp5mf = Resources.Load("Sounds/Grand Piano/GrandPiano G#4 mf") as AudioClip;
        soundGsharp5p = Resources.Load("Sounds/Grand Piano/GrandPiano G#4 p") as AudioClip;
        soundGsharp6f = Resources.Load("Sounds/Grand Piano/GrandPiano G#5 f") as AudioClip;
        soundGsharp6ff = Resources.Load("Sounds/Grand Piano/GrandPiano G#5 ff") as AudioClip;
        soundGsharp6mf = Resources.Load("Sounds/Grand Piano/GrandPiano G#5 mf") as AudioClip;
        soundGsharp6p = Resources.Load("Sounds/Grand Piano/GrandPiano G#5 p") as AudioClip;
        soundG0f = Resources.Load("Sounds/Grand Piano/GrandPiano G0 f") as AudioClip;
        soundG0ff = Resources.Load("Sounds/Grand Piano/GrandPiano G0 ff") as AudioClip;
        soundG0mf = Resources.Load("Sounds/Grand Piano/GrandPiano G0 mf") as AudioClip;
        soundG0p = Resources.Load("Sounds/Grand Piano/GrandPiano G0 p") as AudioClip;
        // The ambient beds load from the Sounds folder itself rather than from the Grand Piano
        // subfolder used by the samples above.
        strings = Resources.Load("Sounds/studio_strings_ensemble") as AudioClip;
        atmos = Resources.Load("Sounds/south_melbourne") as AudioClip;
        rain = Resources.Load("sounds/rain_loop") as AudioClip;

        // Each AddComponent call creates a separate AudioSource on this GameObject, which is what
        // lets the fundamental, the three chord notes and the strings sound at the same time.
        // Atmos and rain are added further down.
        audFundamental = gameObject.AddComponent<AudioSource>();
        audChord1 = gameObject.AddComponent<AudioSource>();
		audChord2 = gameObject.AddComponent<AudioSource>();
		audChord3 = gameObject.AddComponent<AudioSource>();
		audStrings1 = gameObject.AddComponent<AudioSource>();
		audStrings2 = gameObject.AddComponent<AudioSource>();
		audStrings3 = gameObject.AddComponent<AudioSource>();

		// This is only the starting clip: each time it is the fundamental's turn, Update picks one
		// of the four C#0 dynamics again.
		audFundamental.clip = soundCsharp0f;
        // The fundamental is detuned slightly below normal speed: 0.00022636726 × 0.75 =
        // 0.000169775445, so the pitch becomes 1 − 0.000169775445 ≈ 0.99983022. Only this line
        // sets the fundamental's pitch, and Update changes only its clip and volume, so the detune
        // lasts for the whole run.
        threeQuartersHertz = oneHertz * 0.75f;
        audFundamental.pitch = 1f - threeQuartersHertz;
        Debug.Log("Fundamental pitch: " + audFundamental.pitch.ToString());

        // All three strings sources share the same clip and start at the low end of their volume
        // range, 0.15. Their pitch is copied from the chord notes later, in Update.
        audStrings1.clip = strings;
        audStrings2.clip = strings;
        audStrings3.clip = strings;
        audStrings1.volume = audStringsVolMin;
        audStrings2.volume = audStringsVolMin;
        audStrings3.volume = audStringsVolMin;

        // The atmosphere starts at full volume, 1. Update resets it to this level on every
        // restart, so a mute fade does not carry over into the next play.
        audAtmos = gameObject.AddComponent<AudioSource>();
        audAtmos.clip = atmos;
        audAtmos.volume = audAtmosVol;
        audAtmos.pitch = 1f;

        // audRainVol has no initializer, so as a float field it starts at 0. The rain therefore
        // begins silent, and Update's ramp brings it up toward audRainVolMax.
        audRain = gameObject.AddComponent<AudioSource>();
        audRain.clip = rain;
        audRain.volume = audRainVol;
        audRain.pitch = 1f;


        // The chord pitches stay at 1 only until the first chord turn, which overwrites all three
        // with freshly derived values.
        audChord1.pitch = 1f;
		audChord2.pitch = 1f;
		audChord3.pitch = 1f;

        // A reverbZoneMix of 0 keeps the four piano sources out of any reverb zones, while the
        // strings and ambient sources, set to 1, send their full output into them.
        audFundamental.reverbZoneMix = 0f;
        audChord1.reverbZoneMix = 0f;
        audChord2.reverbZoneMix = 0f;
        audChord3.reverbZoneMix = 0f;
        audStrings1.reverbZoneMix = 1f;
        audStrings2.reverbZoneMix = 1f;
        audStrings3.reverbZoneMix = 1f;
        audAtmos.reverbZoneMix = 1f;
        audRain.reverbZoneMix = 1f;

        // The five slots are filled here, but the octave draw in Update depends only on the array
        // length. Changing the size of the array changes how many octave banks can be drawn, and
        // every bank index then needs a matching branch.
        multipliers[0] = 1f;
        multipliers[1] = 2f;
        multipliers[2] = 4f;
        multipliers[3] = 8f;
        multipliers[4] = 16f;
    }

    /// <summary>
    /// This flag sets the direction of the rain ramp: true means fading in toward audRainVolMax,
    /// false means fading out toward 0. It flips only at those two limits.
    /// </summary>
    private bool audRainGoingUp = true;

    //Mute?
    private bool mute = false;

    //Beat of one (arbitrary, made-up unit of microscopic time for this process)
    private float oneHertz = 0.00022636726f;

    //Tikcking machine
    private float threeQuartersHertz;//Also utilized to arrive at a "new" pitch after code interprets pitch of lower-left piano sound as 1 (i.e., there is a three-quarter quarter.
    /// <summary>
    /// This flag alternates the piano events. When it is true, the next silent moment plays the
    /// fundamental and clears it; when it is false, the next silent moment plays a chord and sets
    /// it again. Because it starts true, the first piano event is the fundamental.
    /// </summary>
    private bool playFund = true;

    //Pitch choosers and multiplier
    private float audChord1BasicPitchChooser = 1f, audChord2BasicPitchChooser = 1f, audChord3BasicPitchChooser, audChord1RealPitchChooser, audChord2RealPitchChooser, audChord3RealPitchChooser;
    /// <summary>
    /// This index, from 0 to 4, selects the octave bank of samples. It is drawn once per chord, and
    /// all three chord notes read it, so they always come from the same bank.
    /// </summary>
    private int audChord1PitchMultiplier;
    /// <summary>
    /// The array is allocated with five slots when the component is constructed, before Start fills
    /// it. Its length is the exclusive upper bound of the octave draw.
    /// </summary>
    private float[] multipliers = new float[5];

    //Chord volumes
    private float audChordVolMin = 0.35f, audChordVolMax = 0.75f, audFundamentalVolMin = 0.35f, audFundamentalVolMax = 0.99f, audStringsVolMin = 0.15f, audStringsVolMax = 0.75f, audAtmosVol = 1f, audRainVol, audRainVolMax = 0.5f;

    /// <summary>
    /// This coroutine raises the volume by one fixed step of 0.0000017 and then waits 0.001 s.
    /// StartCoroutine runs a coroutine up to its first yield right away, so the step is applied at
    /// once. The continuous ramp comes from Update starting a new instance on every frame while the
    /// rain is below its ceiling.
    /// </summary>
    public IEnumerator FadeIn(AudioSource aud)
    {
        aud.volume += 0.0000017f;
        yield return new WaitForSeconds(0.001f);
    }

    /// <summary>
    /// This coroutine mirrors FadeIn: it lowers the volume by 0.0000017 as soon as it starts.
    /// Update starts one on every frame while the rain is heading down and still above 0.
    /// </summary>
    public IEnumerator FadeOut(AudioSource aud)
    {
        aud.volume -= 0.0000017f;
        yield return new WaitForSeconds(0.001f);
    }

    /// <summary>
    /// This method is called once per second by the InvokeRepeating set up in Start. It adds one to
    /// secs and logs the running total, so after ten calls it logs "10 seconds.". Only this method
    /// changes secs.
    /// </summary>
    public void tickTock()
    {
        secs += 1f;
        Debug.Log(secs.ToString() + " seconds.");
    }

    /// <summary>
    /// Runs every frame in a fixed order: the mute toggle first, then the atmosphere, the rain, and
    /// finally the scheduling of piano events. Mute blocks new piano events and stops the
    /// atmosphere, but notes that are already playing run out, and the rain is never muted.
    /// </summary>
    void Update()
    {
        //Press the 'm' key to toggle the mute state.
        if (Input.GetKeyUp(KeyCode.M))
        {
            // GetKeyUp is true only on the frame the key is released, so one press flips the state
            // exactly once, however long the key is held down.
            if (mute == false)
            {
                mute = true;
                Debug.Log("mute true");
            }
            else
            {
                mute = false;
                Debug.Log("mute false");
            }
        }

        //Atmos, you get neither an FadeIn nor out, because this is an ever-rolling sheet of barely perceptible ambience.
        if (audAtmos.isPlaying == false && mute == false)
        {
            // The volume is reset before playing because a mute fade may have left it near zero.
            // Without this, unmuting would restart the atmosphere almost silently.
            audAtmos.volume = audAtmosVol;
            audAtmos.Play();
        }
        // While muted, the atmosphere loses 0.0001 of volume per frame. From a volume of 1, it
        // takes about 10,000 frames to drop below the stop threshold, which is roughly 167 s at 60
        // fps, so the fade speed depends on the frame rate.
        if (audAtmos.isPlaying == true && mute == true)
        {
            audAtmos.volume -= 0.0001f;

            // The source is stopped once it is nearly silent. With mute still on, the restart
            // check above is skipped, so it stays stopped until M is pressed again.
            if (audAtmos.volume < 0.00001f)
            {
                audAtmos.Stop();
            }
        }

        // The atmosphere pitch follows chord 2's raw draw, which lies between 1 and 2, so the bed
        // shifts pitch each time a chord is chosen. Before the first chord, that draw keeps its
        // initial value of 1, so the pitch stays unchanged.
        if (audAtmos.isPlaying == true && audAtmos.pitch != audChord2BasicPitchChooser)
        {
            audAtmos.pitch = audChord2BasicPitchChooser;
        }

        //Rain, the 'sheet' of ambient noise right underneath.
        if (audRain.isPlaying == false)
        {
            // The clip is not set to loop, so it is restarted whenever it ends. This check does
            // not look at mute, so the rain keeps playing while everything else is muted.
            audRain.Play();
        }
        // The rain pitch tracks chord 1's raw draw, between 1 and 2, not the adjusted pitch that
        // chord 1 actually plays at. Until the first chord, it stays at 1.
        if (audRain.isPlaying == true && audRain.pitch != audChord1BasicPitchChooser)
        {
            audRain.pitch = audChord1BasicPitchChooser;
        }
        // While heading up and below 0.5, each frame adds 0.0000017. Reaching 0.5 from 0 therefore
        // takes 0.5 / 0.0000017 ≈ 294,118 frames, which is about 82 minutes at 60 fps, and the
        // ramp runs faster or slower with the frame rate.
        if (audRain.isPlaying == true && audRain.volume < audRainVolMax && audRainGoingUp)
        {

            StartCoroutine(FadeIn(audRain));
        }
        // Once the volume reaches audRainVolMax, the direction flag flips, so from the next frame
        // the fade-out branch below runs instead of the fade-in.
        if (audRain.isPlaying == true && audRain.volume >= audRainVolMax && audRainGoingUp)
        {
            StopCoroutine(FadeIn(audRain));
            audRainGoingUp = false;
        }
        // While heading down and still above 0, each frame subtracts the same 0.0000017 step, so
        // the descent takes as many frames as the climb.
        if (audRain.isPlaying == true && audRain.volume > 0f && audRainGoingUp == false)
        {
            StartCoroutine(FadeOut(audRain));
        }
        // When the volume reaches 0, the direction flips back, so the rain swells and ebbs in a
        // continuous cycle for as long as the source plays.
        if (audRain.isPlaying == true && audRain.volume <= 0f && audRainGoingUp == false)
        {
            StopCoroutine(FadeOut(audRain));
            audRainGoingUp = true;
        }

        // A new piano event starts only when all four piano sources are silent. Since the three
        // chord notes start together, the next event waits for the longest of them to finish. This
        // branch handles the fundamental's turn.
        if (audFundamental.isPlaying == false && audChord1.isPlaying == false && audChord2.isPlaying == false && audChord3.isPlaying == false && playFund == true && mute == false)
        {
            // The integer Random.Range excludes its maximum, so dynamicChoice is 1, 2, 3 or 4, and
            // exactly one of the four assignments below runs.
            int dynamicChoice = Random.Range(1, 5);
            if (dynamicChoice == 1) { audFundamental.clip = soundCsharp0f; }
            if (dynamicChoice == 2) { audFundamental.clip = soundCsharp0ff; }
            if (dynamicChoice == 3) { audFundamental.clip = soundCsharp0mf; }
            if (dynamicChoice == 4) { audFundamental.clip = soundCsharp0p; }

            // The float Random.Range draws the volume from 0.35 to 0.99, so each fundamental is
            // struck at a different loudness on top of the sample's own dynamic.
            audFundamental.volume = Random.Range(audFundamentalVolMin, audFundamentalVolMax);

            audFundamental.Play();

            // Clearing the flag makes the next fully silent frame fall into the chord branch below
            // instead of repeating the fundamental.
            playFund = false;
        }
        else if (audFundamental.isPlaying == false && audChord1.isPlaying == false && audChord2.isPlaying == false && audChord3.isPlaying == false && playFund == false && mute == false)
        {

			//Chord 1
			audChord1BasicPitchChooser = Random.Range(1f, 2f);
            // The index is drawn from 0 up to multipliers.Length − 1, that is 0 to 4, and picks
            // which numbered set of samples (1 to 5) all three chord notes use.
            audChord1PitchMultiplier = Random.Range(0, multipliers.Length);

            // Within a bank, the raw draw of 1 to 2 falls into one of four ranges, with upper
            // bounds 1.12246, 1.33483, 1.68179 and 2. Each range picks a sample (C, D#, F#, then
            // A) and subtracts the range's lower bound, so the pitch applied to the sample always
            // starts again at 1.
            if (audChord1PitchMultiplier == 0)
            {
                // The lowest range starts at 1, so nothing is subtracted. For example, a draw of
                // 1.05 plays the C sample at a pitch of 1.05.
                if (audChord1BasicPitchChooser >= 1f && audChord1BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundC1f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundC1ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundC1mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundC1p; }

                    // The formula reduces to 1 + (draw − lower bound). Here the lower bound is 1,
                    // so the real pitch equals the draw, anywhere from 1 to 1.12246.
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1f));
                }
                else if (audChord1BasicPitchChooser > 1.12246f && audChord1BasicPitchChooser <= 1.33483f)
                {
                    // The D# range subtracts 1.12246. For example, a draw of 1.2 gives 1 + (1.2 −
                    // 1.12246) = 1.07754, and the highest draw in this range, 1.33483, gives
                    // 1.21237.
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundDsharp1f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundDsharp1ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundDsharp1mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundDsharp1p; }

                    //Adjusting pitch of second note in chord because we're playing a single octave from a sampling of that single octave.
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.12246f));
                }
                else if (audChord1BasicPitchChooser > 1.33483f && audChord1BasicPitchChooser <= 1.68179f)
                {
                    // The F# range subtracts 1.33483. For example, a draw of 1.5 gives 1 + 0.16517
                    // = 1.16517, and the top of the range, 1.68179, gives 1.34696.
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundFsharp1f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundFsharp1ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundFsharp1mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundFsharp1p; }

                    //Adjusting pitch of second note in chord because we're playing a single octave from a sampling of that single octave.
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.33483f));
                }
                else if (audChord1BasicPitchChooser > 1.68179f && audChord1BasicPitchChooser < 2f)
                {
                    // The A range subtracts 1.68179. For example, a draw of 1.9 gives 1 + 0.21821
                    // = 1.21821, and draws approaching 2 stay just under 1.31821.
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundA1f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundA1ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundA1mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundA1p; }

                    //Adjusting pitch of third note in chord because we're playing a single octave from a sampling of that single octave.
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.68179f));
                }
            }
            // Bank 1 repeats the same four ranges and the same subtractions, using the samples
            // numbered 2, so only the choice of sample changes between banks.
            if (audChord1PitchMultiplier == 1)
            {
                if (audChord1BasicPitchChooser >= 1f && audChord1BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundC2f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundC2ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundC2mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundC2p; }
                    // This is the same pitch rule as in bank 0. For example, a draw of 1.1 plays
                    // C2 at a pitch of 1.1.
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1f));
                }
                else if (audChord1BasicPitchChooser > 1.12246f && audChord1BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundDsharp2f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundDsharp2ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundDsharp2mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundDsharp2p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.12246f));
                }
                else if (audChord1BasicPitchChooser > 1.33483f && audChord1BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundFsharp2f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundFsharp2ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundFsharp2mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundFsharp2p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.33483f));
                }
                else if (audChord1BasicPitchChooser > 1.68179f && audChord1BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundA2f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundA2ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundA2mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundA2p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.68179f));
                }
            }
            // Bank 2 uses the samples numbered 3, with thresholds identical to the banks above.
            if (audChord1PitchMultiplier == 2)
            {
                if (audChord1BasicPitchChooser >= 1f && audChord1BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundC3f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundC3ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundC3mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundC3p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1f));
                }
                else if (audChord1BasicPitchChooser > 1.12246f && audChord1BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundDsharp3f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundDsharp3ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundDsharp3mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundDsharp3p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.12246f));
                }
                else if (audChord1BasicPitchChooser > 1.33483f && audChord1BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundFsharp3f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundFsharp3ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundFsharp3mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundFsharp3p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.33483f));
                }
                else if (audChord1BasicPitchChooser > 1.68179f && audChord1BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundA3f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundA3ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundA3mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundA3p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.68179f));
                }

            }
            // Bank 3 uses the samples numbered 4, with the same four ranges.
            if (audChord1PitchMultiplier == 3)
            {
                if (audChord1BasicPitchChooser >= 1f && audChord1BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundC4f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundC4ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundC4mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundC4p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1f));
                }
                else if (audChord1BasicPitchChooser > 1.12246f && audChord1BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundDsharp4f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundDsharp4ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundDsharp4mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundDsharp4p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.12246f));
                }
                else if (audChord1BasicPitchChooser > 1.33483f && audChord1BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundFsharp4f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundFsharp4ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundFsharp4mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundFsharp4p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.33483f));
                }
                else if (audChord1BasicPitchChooser > 1.68179f && audChord1BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundA4f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundA4ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundA4mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundA4p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.68179f));
                }
            }
            // Bank 4 uses the samples numbered 5. Its top range differs from the other banks, as
            // described below.
            if (audChord1PitchMultiplier == 4)
            {
                if (audChord1BasicPitchChooser >= 1f && audChord1BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundC5f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundC5ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundC5mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundC5p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1f));
                }
                else if (audChord1BasicPitchChooser > 1.12246f && audChord1BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundDsharp5f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundDsharp5ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundDsharp5mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundDsharp5p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.12246f));
                }
                else if (audChord1BasicPitchChooser > 1.33483f && audChord1BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundFsharp5f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundFsharp5ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundFsharp5mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundFsharp5p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.33483f));
                }
                else if (audChord1BasicPitchChooser > 1.68179f && audChord1BasicPitchChooser < 2f)
                {
                    // In this bank, the top range plays the B5 samples rather than an A sample,
                    // but the subtraction is still 1.68179. For example, a draw of 1.8 gives B5 at
                    // a pitch of 1 + 0.11821 = 1.11821.
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord1.clip = soundB5f; }
                    if (dynamicChoice == 2) { audChord1.clip = soundB5ff; }
                    if (dynamicChoice == 3) { audChord1.clip = soundB5mf; }
                    if (dynamicChoice == 4) { audChord1.clip = soundB5p; }
                    audChord1RealPitchChooser = 0f + (1f + (audChord1BasicPitchChooser - 1.68179f));
                }
            }
            // Volume and pitch are applied only after the bank and range branches have run. If
            // Random.Range returns its inclusive maximum of exactly 2, no range matches, and chord
            // 1 keeps its previous clip and real pitch. The volume is drawn from 0.35 to 0.75.
            audChord1.volume = Random.Range(audChordVolMin, audChordVolMax);
            // The adjusted pitch is applied here, not the raw draw, so the note stays within the
            // ranges traced above, up to about 1.347.
            audChord1.pitch = audChord1RealPitchChooser;




            //Chord 2
            audChord2BasicPitchChooser = Random.Range(1f, 2f);
            // Chord 2 makes its own raw draw but reuses chord 1's bank index, so all three notes
            // come from the same set of numbered samples while their notes and pitches vary
            // independently.
            if (audChord1PitchMultiplier == 0)
            {
                // The same four ranges and subtractions as chord 1 apply here. For example, a raw
                // draw of 1.4 in bank 2 picks F#3 at a pitch of 1 + (1.4 − 1.33483) = 1.06517.
                if (audChord2BasicPitchChooser >= 1f && audChord2BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundC1f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundC1ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundC1mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundC1p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1f));
                }
                else if (audChord2BasicPitchChooser > 1.12246f && audChord2BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundDsharp1f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundDsharp1ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundDsharp1mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundDsharp1p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.12246f));
                }
                else if (audChord2BasicPitchChooser > 1.33483f && audChord2BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundFsharp1f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundFsharp1ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundFsharp1mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundFsharp1p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.33483f));
                }
                else if (audChord2BasicPitchChooser > 1.68179f && audChord2BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundA1f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundA1ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundA1mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundA1p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.68179f));
                }
            }
            if (audChord1PitchMultiplier == 1)
            {
                if (audChord2BasicPitchChooser >= 1f && audChord2BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundC2f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundC2ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundC2mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundC2p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1f));
                }
                else if (audChord2BasicPitchChooser > 1.12246f && audChord2BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundDsharp2f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundDsharp2ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundDsharp2mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundDsharp2p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.12246f));
                }
                else if (audChord2BasicPitchChooser > 1.33483f && audChord2BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundFsharp2f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundFsharp2ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundFsharp2mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundFsharp2p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.33483f));
                }
                else if (audChord2BasicPitchChooser > 1.68179f && audChord2BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundA2f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundA2ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundA2mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundA2p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.68179f));
                }
            }
            if (audChord1PitchMultiplier == 2)
            {
                if (audChord2BasicPitchChooser >= 1f && audChord2BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundC3f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundC3ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundC3mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundC3p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1f));
                }
                else if (audChord2BasicPitchChooser > 1.12246f && audChord2BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundDsharp3f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundDsharp3ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundDsharp3mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundDsharp3p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.12246f));
                }
                else if (audChord2BasicPitchChooser > 1.33483f && audChord2BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundFsharp3f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundFsharp3ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundFsharp3mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundFsharp3p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.33483f));
                }
                else if (audChord2BasicPitchChooser > 1.68179f && audChord2BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundA3f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundA3ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundA3mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundA3p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.68179f));
                }
            }
            if (audChord1PitchMultiplier == 3)
            {
                if (audChord2BasicPitchChooser >= 1f && audChord2BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundC4f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundC4ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundC4mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundC4p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1f));
                }
                else if (audChord2BasicPitchChooser > 1.12246f && audChord2BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundDsharp4f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundDsharp4ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundDsharp4mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundDsharp4p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.12246f));
                }
                else if (audChord2BasicPitchChooser > 1.33483f && audChord2BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundFsharp4f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundFsharp4ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundFsharp4mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundFsharp4p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.33483f));
                }
                else if (audChord2BasicPitchChooser > 1.68179f && audChord2BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundA4f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundA4ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundA4mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundA4p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.68179f));
                }
            }
            if (audChord1PitchMultiplier == 4)
            {
                if (audChord2BasicPitchChooser >= 1f && audChord2BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundC5f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundC5ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundC5mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundC5p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1f));
                }
                else if (audChord2BasicPitchChooser > 1.12246f && audChord2BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundDsharp5f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundDsharp5ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundDsharp5mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundDsharp5p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.12246f));
                }
                else if (audChord2BasicPitchChooser > 1.33483f && audChord2BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundFsharp5f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundFsharp5ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundFsharp5mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundFsharp5p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.33483f));
                }
                else if (audChord2BasicPitchChooser > 1.68179f && audChord2BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord2.clip = soundB5f; }
                    if (dynamicChoice == 2) { audChord2.clip = soundB5ff; }
                    if (dynamicChoice == 3) { audChord2.clip = soundB5mf; }
                    if (dynamicChoice == 4) { audChord2.clip = soundB5p; }
                    audChord2RealPitchChooser = 0f + (1f + (audChord2BasicPitchChooser - 1.68179f));
                }
            }
            // Chord 2 gets its own volume draw from 0.35 to 0.75, so the three notes of a chord
            // are usually unequal in loudness.
            audChord2.volume = Random.Range(audChordVolMin, audChordVolMax);
            // This pitch is applied to the chord 2 source only. The atmosphere follows the raw
            // draw audChord2BasicPitchChooser instead, from the next frame onward.
            audChord2.pitch = audChord2RealPitchChooser;




            //Chord 3
            audChord3BasicPitchChooser = Random.Range(1f, 2f);
            // Chord 3 follows the same pattern: a fresh raw draw mapped through chord 1's bank
            // index, so a chord can repeat a note if two draws land in the same range.
            if (audChord1PitchMultiplier == 0)
            {
                // As in the other notes, the lowest range keeps the draw unchanged. For example,
                // 1.01 plays the C sample at a pitch of 1.01.
                if (audChord3BasicPitchChooser >= 1f && audChord3BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundC1f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundC1ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundC1mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundC1p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1f));
                }
                else if (audChord3BasicPitchChooser > 1.12246f && audChord3BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundDsharp1f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundDsharp1ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundDsharp1mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundDsharp1p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.12246f));
                }
                else if (audChord3BasicPitchChooser > 1.33483f && audChord3BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundFsharp1f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundFsharp1ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundFsharp1mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundFsharp1p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.33483f));
                }
                else if (audChord3BasicPitchChooser > 1.68179f && audChord3BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundA1f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundA1ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundA1mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundA1p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.68179f));
                }
            }
            if (audChord1PitchMultiplier == 1)
            {
                if (audChord3BasicPitchChooser >= 1f && audChord3BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundC2f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundC2ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundC2mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundC2p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1f));
                }
                else if (audChord3BasicPitchChooser > 1.12246f && audChord3BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundDsharp2f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundDsharp2ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundDsharp2mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundDsharp2p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.12246f));
                }
                else if (audChord3BasicPitchChooser > 1.33483f && audChord3BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundFsharp2f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundFsharp2ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundFsharp2mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundFsharp2p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.33483f));
                }
                else if (audChord3BasicPitchChooser > 1.68179f && audChord3BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundA2f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundA2ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundA2mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundA2p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.68179f));
                }
            }
            if (audChord1PitchMultiplier == 2)
            {
                if (audChord3BasicPitchChooser >= 1f && audChord3BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundC3f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundC3ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundC3mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundC3p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1f));
                }
                else if (audChord3BasicPitchChooser > 1.12246f && audChord3BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundDsharp3f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundDsharp3ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundDsharp3mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundDsharp3p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.12246f));
                }
                else if (audChord3BasicPitchChooser > 1.33483f && audChord3BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundFsharp3f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundFsharp3ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundFsharp3mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundFsharp3p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.33483f));
                }
                else if (audChord3BasicPitchChooser > 1.68179f && audChord3BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundA3f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundA3ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundA3mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundA3p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.68179f));
                }
            }
            if (audChord1PitchMultiplier == 3)
            {
                if (audChord3BasicPitchChooser >= 1f && audChord3BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundC4f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundC4ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundC4mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundC4p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1f));
                }
                else if (audChord3BasicPitchChooser > 1.12246f && audChord3BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundDsharp4f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundDsharp4ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundDsharp4mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundDsharp4p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.12246f));
                }
                else if (audChord3BasicPitchChooser > 1.33483f && audChord3BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundFsharp4f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundFsharp4ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundFsharp4mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundFsharp4p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.33483f));
                }
                else if (audChord3BasicPitchChooser > 1.68179f && audChord3BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundA4f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundA4ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundA4mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundA4p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.68179f));
                }
            }
            if (audChord1PitchMultiplier == 4)
            {
                if (audChord3BasicPitchChooser >= 1f && audChord3BasicPitchChooser <= 1.12246)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundC5f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundC5ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundC5mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundC5p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1f));
                }
                else if (audChord3BasicPitchChooser > 1.12246f && audChord3BasicPitchChooser <= 1.33483f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundDsharp5f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundDsharp5ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundDsharp5mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundDsharp5p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.12246f));
                }
                else if (audChord3BasicPitchChooser > 1.33483f && audChord3BasicPitchChooser <= 1.68179f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundFsharp5f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundFsharp5ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundFsharp5mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundFsharp5p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.33483f));
                }
                else if (audChord3BasicPitchChooser > 1.68179f && audChord3BasicPitchChooser < 2f)
                {
                    int dynamicChoice = Random.Range(1, 5);
                    if (dynamicChoice == 1) { audChord3.clip = soundB5f; }
                    if (dynamicChoice == 2) { audChord3.clip = soundB5ff; }
                    if (dynamicChoice == 3) { audChord3.clip = soundB5mf; }
                    if (dynamicChoice == 4) { audChord3.clip = soundB5p; }
                    audChord3RealPitchChooser = 0f + (1f + (audChord3BasicPitchChooser - 1.68179f));
                }
            }
            // Chord 3's volume is drawn independently from 0.35 to 0.75.
            audChord3.volume = Random.Range(audChordVolMin, audChordVolMax);
            // As with the other two notes, a raw draw of exactly 2 leaves chord 3's clip and pitch
            // as they were set by the previous chord.
            audChord3.pitch = audChord3RealPitchChooser;

            // Each strings source copies the pitch of the matching chord source. These lines must
            // run after the three chord pitches are set, or the strings would take the previous
            // chord's values.
            audStrings1.pitch = audChord1.pitch;
            audStrings2.pitch = audChord2.pitch;
            audStrings3.pitch = audChord3.pitch;

            // All three notes start in the same frame, so they sound as one chord. From the next
            // frame on, the silence check at the top of this scheduling sees them playing and
            // waits until all three have ended.
            audChord1.Play();
            audChord2.Play();
            audChord3.Play();

            // Setting the flag again makes the fundamental the next event, so the piece keeps
            // alternating a single low note and a three-note chord.
            playFund = true;
        }

    }
}
