/*
 * Drives one sound emitter that triggers at random, with its role set by its GameObject name, and
 * stops starting or stopping clips after a random run time. Start adds an AudioSource with echo,
 * high-pass and low-pass filters, loads all clips, keeps the one matching the name and fills the
 * length, pitch and delay tables. It also draws an end time between 420 and 479 seconds. tickTock
 * raises seconds once a second. Until seconds passes the end time, Update runs one of three name
 * groups that start a clip on a per-frame chance and stop it once its play position passes
 * startTime + playTime.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using Random = UnityEngine.Random;

public class md_9_v2 : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with a newly added AudioSource, discarding any Inspector assignment.
    /// </summary>
    public AudioSource aud; //Public Sound
    /// <summary>
    /// Start overwrites every clip field from Resources; Update plays only aud.clip.
    /// </summary>
    public AudioClip sound1, sound2, sound3, sound4; //Bowls
    public AudioClip sound5; //Vinyl Crackle
    public AudioClip sound6; //Electric plucked sound from MIDI
    public AudioClip sound7, sound8; //Keys, 2 different keys for kicking off the piece
    public AudioClip sound9, sound10, sound11, sound12, sound13, sound14, sound15, sound16, sound17, sound18, sound19, sound20; //MIDI samples to play first
    public AudioClip sound21, sound22, sound23, sound24; //MIDI samples to play second
    public AudioEchoFilter dubber; //to dub samples
    public AudioHighPassFilter hpf; //highpass filter
    public AudioLowPassFilter lpf; //lowpass filter

    /// <summary>
    /// Start leaves audMute false, so every group can start clips; fadeSound is false after Start,
    /// so bowls begin at their drawn volume.
    /// </summary>
    bool fadeSound, audMute;
    /// <summary>
    /// haveSaidEnd becomes true once seconds passes endTime, and no shown code resets it.
    /// </summary>
    bool haveSaidEnd;
    /// <summary>
    /// endTime is in seconds, compared with seconds; startTime and playTime are in clip samples.
    /// </summary>
    int endTime, seconds, muteBeat, playChance = 999, playChanceOriginal, startTime = 1, playTimeNewMax = 44, playTimeNewMin = 4, playTime = 22050, startTimeMin, clipLength;
    string soundName;
    float volumeMin, volumeMax, thisVolume;
    private int[] quantizedLengths = new int[6];
    private float[] quantizedPitches = new float[8];
    private float[] quantizedDelays = new float[12];

    // Start is called before the first frame update
    void Start()
    {
        // InvokeRepeating finds tickTock by its string name, so renaming the method silently stops
        // the count.
        InvokeRepeating("tickTock", 1f, 1f);
        playChanceOriginal = playChance;
        // The int overload excludes 480, so the end falls between 420 and 479 seconds, drawn
        // separately by each emitter.
        endTime = Random.Range(420, 480); //trigger end sequence at 7-8 minutes

        // The filters are added in this order, so the echo feeds the high-pass and then the
        // low-pass.
        aud = gameObject.AddComponent<AudioSource>();
        dubber = gameObject.AddComponent<AudioEchoFilter>();
        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        lpf = gameObject.AddComponent<AudioLowPassFilter>();

        // A path with no asset under a Resources/Sounds folder leaves its field null.
        sound1 = (AudioClip)Resources.Load("Sounds/md_5_bowl1"); //Bowl1
        sound2 = (AudioClip)Resources.Load("Sounds/md_5_bowl2"); //Bowl2
        sound3 = (AudioClip)Resources.Load("Sounds/md_5_bowl3"); //Bowl3
        sound4 = (AudioClip)Resources.Load("Sounds/md_5_bowl4"); //Bowl4
        sound5 = (AudioClip)Resources.Load("Sounds/md_4_vinyl"); //vinyl
        sound6 = (AudioClip)Resources.Load("Sounds/md_5_kick");//electric kick
        sound7 = (AudioClip)Resources.Load("Sounds/md_5_2s");//Keys
        sound8 = (AudioClip)Resources.Load("Sounds/md_5_2s_off");//Keys 2
        sound9 = (AudioClip)Resources.Load("Sounds/md_5_ 1 & 3");//MIDI
        sound10 = (AudioClip)Resources.Load("Sounds/md_5_ 3s");//MIDI
        sound11 = (AudioClip)Resources.Load("Sounds/md_5_ 4s");//MIDI
        sound12 = (AudioClip)Resources.Load("Sounds/md_5_ 5s");//MIDI
        sound13 = (AudioClip)Resources.Load("Sounds/md_5_ 7s");//MIDI
        sound14 = (AudioClip)Resources.Load("Sounds/md_5_ 9s");//MIDI
        sound15 = (AudioClip)Resources.Load("Sounds/md_5_ 11s");//MIDI
        sound16 = (AudioClip)Resources.Load("Sounds/md_5_ 12s");//MIDI
        sound17 = (AudioClip)Resources.Load("Sounds/md_5_ 13s");//MIDI
        sound18 = (AudioClip)Resources.Load("Sounds/md_5_ 15s");//MIDI
        sound19 = (AudioClip)Resources.Load("Sounds/md_5_ 17s");//MIDI
        sound20 = (AudioClip)Resources.Load("Sounds/md_5_ 19s");//MIDI
        sound21 = (AudioClip)Resources.Load("Sounds/md_5_1&3");//MIDI
        sound22 = (AudioClip)Resources.Load("Sounds/md_5_3s");//MIDI
        sound23 = (AudioClip)Resources.Load("Sounds/md_5_5s");//MIDI
        sound24 = (AudioClip)Resources.Load("Sounds/md_5_7s");//MIDI

        // sound5 gets a clip here but matches no branch in Update, so Update never starts it.
        if (name == "sound1") aud.clip = sound1;
        if (name == "sound2") aud.clip = sound2;
        if (name == "sound3") aud.clip = sound3;
        if (name == "sound4") aud.clip = sound4;
        if (name == "sound5") aud.clip = sound5;
        if (name == "sound6") aud.clip = sound6;
        if (name == "sound7") aud.clip = sound7;
        if (name == "sound8") aud.clip = sound8;
        if (name == "sound9") aud.clip = sound9;
        if (name == "sound10") aud.clip = sound10;
        if (name == "sound11") aud.clip = sound11;
        if (name == "sound12") aud.clip = sound12;
        if (name == "sound13") aud.clip = sound13;
        if (name == "sound14") aud.clip = sound14;
        if (name == "sound15") aud.clip = sound15;
        if (name == "sound16") aud.clip = sound16;
        if (name == "sound17") aud.clip = sound17;
        if (name == "sound18") aud.clip = sound18;
        if (name == "sound19") aud.clip = sound19;
        if (name == "sound20") aud.clip = sound20;
        if (name == "sound21") aud.clip = sound21;
        if (name == "sound22") aud.clip = sound22;
        if (name == "sound23") aud.clip = sound23;
        if (name == "sound24") aud.clip = sound24;

        startTimeMin = 1;
        startTime = startTimeMin;
        volumeMin = 0.05f;
        volumeMax = 0.35f;

        // Lengths in samples used as playTime by the sound6–24 groups.
        quantizedLengths[0] = 94500; //2m
        quantizedLengths[1] = 189000; //4m
        quantizedLengths[2] = 283500; //6m
        quantizedLengths[3] = 378000; //8m
        quantizedLengths[4] = 47250; //1m
        quantizedLengths[5] = 23625; //30s 

        // At pitch p a clip moves through its samples p times as fast, so a fixed playTime lasts
        // 1/p as long.
        quantizedPitches[0] = 0.0125f; //-6m/-8 oct
        quantizedPitches[1] = 0.125f; //-3m/-3 oct
        quantizedPitches[2] = 0.25f; //-2m/-2 oct
        quantizedPitches[3] = 0.5f; //-1m/-1 oct
        quantizedPitches[4] = 1f; //0 
        quantizedPitches[5] = 2f; //1m/+1 oct
        quantizedPitches[6] = 4f; //2m/+2 oct
        quantizedPitches[7] = 8f; //3m/+3 oct

        // Echo delays in milliseconds, each equally likely per trigger.
        quantizedDelays[0] = 1607.143f; //1/8, 16th
        quantizedDelays[1] = 1071.429f;
        quantizedDelays[2] = 803.571f;
        quantizedDelays[3] = 535.714f; //1/16, 32nd
        quantizedDelays[4] = 401.786f; //1/8, 16th, triplet
        quantizedDelays[5] = 357.143f;
        quantizedDelays[6] = 267.857f; //1/16, 32nd triplet
        quantizedDelays[7] = 200.893f; //1/32,  64th tuplet
        quantizedDelays[8] = 178.571f;
        quantizedDelays[9] = 133.929f; //64th triplet
        quantizedDelays[10] = 89.286f; //128th 
        quantizedDelays[11] = 66.964f; //128th triplet

        // Fully 3D with no falloff within 5555 units and no Doppler pitch shift.
        aud.playOnAwake = false;
        aud.maxDistance = 5555f;
        aud.minDistance = 5555f;
        aud.loop = false;
        aud.dopplerLevel = 0;
        aud.spatialBlend = 1;
        aud.pitch = 1f;
        aud.reverbZoneMix = 1f;

        // Update never switches the high-pass or low-pass on, so every group is heard with echo
        // only.
        fadeSound = false;
        dubber.enabled = true;
        hpf.enabled = false;
        lpf.enabled = false;
    } //end of Start()


    //tickTocker controls the overall timer for each sound emitter. Each sound has an end time, at which the sound will stop looping.
    public void tickTock()
    {
        // Because the first call comes one second after Start, seconds passes endTime about
        // endTime + 1 seconds after Start.
        seconds++;
    }

    // Update is called once per frame
    void Update()
    {
        // For example, with endTime 450 the flag is set when seconds reaches 451.
        if (seconds > endTime) //trigger end at 7-8 minutes
            haveSaidEnd = true;
        // Once the flag is set, the whole body is skipped, including the stop checks, so a clip
        // still playing runs on to the end of its clip.
        if (haveSaidEnd == false) //plays all sounds until 7-8 minutes in
        {
            if (name == "sound1" || name == "sound2" || name == "sound3" || name == "sound4")
            {
                if (aud.isPlaying == false && audMute == false)
                {
                    // Draws run from 1 to 1001 and only 1000 or 1001 pass, 2 in 1001 per idle
                    // frame.
                    if (Random.Range(1, 1001 + 1) > 1000 - 1) //0.2%
                    {
                        dubber.delay = quantizedDelays[Random.Range(0, quantizedDelays.Length)];
                        dubber.decayRatio = Random.Range(0.7f, 0.99f);
                        dubber.dryMix = 1f;
                        dubber.wetMix = Random.Range(0.1f, 0.75f);
                        // A continuous pitch from 0.125 to 1.
                        aud.pitch = Random.Range(0.125f, 1f);

                        // The int overload gives 441 to 4409 samples.
                        playTime = Random.Range(441, 4410); //0.01 to 0.1 of a second
                        // Keeps the grain inside the clip; 100000 samples with playTime 2000 gives
                        // a start from 1 to 97999.
                        startTime = Random.Range(1, aud.clip.samples - playTime);

                        aud.timeSamples = startTime;
                        thisVolume = Random.Range(volumeMin, volumeMax);

                        if (fadeSound == true)
                            aud.volume = 0;
                        else
                            aud.volume = thisVolume;

                        aud.Play();
                    }
                }


                if (aud.isPlaying == true)
                {
                    // This ramp runs only while fadeSound is true, and Start sets it to false.
                    if (fadeSound == true) //this triggers a fade in/out process
                    {
                        if (aud.timeSamples <= startTime + playTime * 0.5f && aud.volume < volumeMax)
                            aud.volume += 0.01f;

                        if (aud.timeSamples > startTime + playTime * 0.5f)
                            aud.volume -= 0.01f;
                    }

                    // The end is measured in clip samples, so at pitch 0.5 a grain lasts twice as
                    // long in real time.
                    if (aud.timeSamples > startTime + playTime)
                    {
                        aud.Stop();
                        aud.volume = 0;
                    }
                }
            }
            else if (name == "sound6" || name == "sound7" || name == "sound8")
            {
                if (aud.isPlaying == false && audMute == false)
                {
                    // Draws run from 5 to 1005 and 756 to 1005 pass, 250 in 1001 per idle frame.
                    if (Random.Range(5, 1006) > 755) //about 25%
                    {
                        dubber.delay = quantizedDelays[Random.Range(0, quantizedDelays.Length)];
                        dubber.decayRatio = Random.Range(0.7f, 0.99f);
                        dubber.dryMix = 1f;
                        dubber.wetMix = Random.Range(0.1f, 0.75f);

                        // If the clip is shorter than the drawn length, the source stops at the
                        // clip's end because loop is off.
                        playTime = quantizedLengths[Random.Range(0, quantizedLengths.Length)];

                        if (name == "sound6")
                        {
                            // Indices 2 to 4 give pitch 0.25, 0.5 or 1.
                            aud.pitch = quantizedPitches[Random.Range(2, 5)];
                        }

                        if (name == "sound7" || name == "sound8")
                        {
                            // Indices 2 to 6 give pitch 0.25, 0.5, 1, 2 or 4.
                            aud.pitch = quantizedPitches[Random.Range(2, 7)];
                        }

                        // The stop check below reads startTime, so each note is cut after playTime
                        // samples counted from sample 1.
                        startTime = 1;

                        aud.timeSamples = startTime;
                        thisVolume = Random.Range(0.05f, 0.5f);
                        aud.volume = thisVolume;

                        aud.Play();
                    }
                }

                if (aud.isPlaying == true && aud.timeSamples > startTime + playTime)
                {
                    aud.Stop();
                    aud.volume = 0;
                }
            }
            else if (name == "sound9" || name == "sound10" || name == "sound11" || name == "sound12" || name == "sound13" || name == "sound14" || name == "sound15" || name == "sound16" || name == "sound17" || name == "sound18" || name == "sound19" ||
                name == "sound20" || name == "sound21" || name == "sound22" || name == "sound23" || name == "sound24")
            {
                if (aud.isPlaying == false && audMute == false)
                {
                    // Only a draw of 6000 passes, 1 chance in 6001 per idle frame.
                    if (Random.Range(0, 6000 + 1) > 5999)
                    {
                        dubber.delay = quantizedDelays[Random.Range(0, quantizedDelays.Length)];
                        dubber.decayRatio = Random.Range(0.7f, 0.99f);
                        dubber.dryMix = 1f;
                        dubber.wetMix = Random.Range(0.1f, 0.75f);

                        playTime = quantizedLengths[Random.Range(0, quantizedLengths.Length)];

                        // Indices 3 to 6 give pitch 0.5, 1, 2 or 4.
                        aud.pitch = quantizedPitches[Random.Range(3, 7)];

                        startTime = 1;

                        aud.timeSamples = startTime;
                        thisVolume = Random.Range(0.05f, 0.35f);
                        aud.volume = thisVolume;

                        aud.Play();

                        Debug.Log(name + " played!, startTime: " + startTime + ", playTime: " + playTime + ", pitch: " + aud.pitch);
                    }
                }

                // Stops the MIDI note once it has played its drawn length in clip samples.
                if (aud.isPlaying == true && aud.timeSamples > startTime + playTime)
                {
                    aud.Stop();
                    aud.volume = 0;
                }
            }
        }
    } //end of Update()
}
