/*
 * Plays one layer of a generative, tempo-synced piece of music, and the GameObject's name decides
 * which part it is, how loud it starts and which of its added effect filters are switched on.
 * Start loads every clip from Resources into the sound fields and the instrument arrays, and sets
 * up the source and the filters. It then picks a first clip from rootNote and noteLength and
 * starts the DoTick coroutine. DoTick counts steps and measures at a fixed tempo. On the first
 * step of chosen measures it re-rolls the chorus and echo settings, calls the matching choose
 * method and plays the result. An object named "chooser" never calls Play: every 16 measures it
 * draws a new length and root note and sends both up the hierarchy. newRootNoteForChildren and
 * newLength overwrite the shared fields that the next choose call reads.
 */
using UnityEngine;
using System.Collections;

public class md_wedding_vows : MonoBehaviour {

	/// <summary>
	/// Start replaces this with a newly added AudioSource, so a source assigned in the Inspector is
	/// not the one that plays.
	/// </summary>
	public AudioSource aud;

	//sounds
	public AudioClip sound1; 
	/// <summary>
	/// Start overwrites sound1 to sound82 with Resources.Load results and copies most of them into
	/// the arrays below in the same order; the hi-hat and ride choosers use sound67 and sound68
	/// directly.
	/// </summary>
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
	public AudioClip sound29; 
	public AudioClip sound30; 
	public AudioClip sound31; 
	public AudioClip sound32; 
	public AudioClip sound33; 
	public AudioClip sound34; 
	public AudioClip sound35; 
	public AudioClip sound36; 
	public AudioClip sound37; 
	public AudioClip sound38; 
	public AudioClip sound39; 
	public AudioClip sound40; 
	public AudioClip sound41; 
	public AudioClip sound42; 
	public AudioClip sound43; 
	public AudioClip sound44; 
	public AudioClip sound45; 
	public AudioClip sound46; 
	public AudioClip sound47; 
	public AudioClip sound48; 
	public AudioClip sound49; 
	public AudioClip sound50; 
	public AudioClip sound51; 
	public AudioClip sound52; 
	public AudioClip sound53; 
	public AudioClip sound54; 
	public AudioClip sound55; 
	public AudioClip sound56; 
	public AudioClip sound57; 
	public AudioClip sound58; 
	public AudioClip sound59; 
	public AudioClip sound60; 
	public AudioClip sound61; 
	public AudioClip sound62; 
	public AudioClip sound63; 
	public AudioClip sound64; 
	public AudioClip sound65; 
	public AudioClip sound66; 
	public AudioClip sound67; 
	public AudioClip sound68; 
	public AudioClip sound69; 
	public AudioClip sound70; 
	public AudioClip sound71; 
	public AudioClip sound72; 
	public AudioClip sound73; 
	public AudioClip sound74; 
	public AudioClip sound75; 
	public AudioClip sound76; 
	public AudioClip sound77; 
	public AudioClip sound78; 
	public AudioClip sound79; 
	public AudioClip sound80; 
	public AudioClip sound81; 
	public AudioClip sound82; 

	AudioClip[] bassClips = new AudioClip[27]; 
	/// <summary>
	/// padClips and chimesClips run from A to G (index 6 is G), while fizzbell, epiano, stabs and
	/// glide run from C to B (index 4 is G).
	/// </summary>
	AudioClip[] padClips = new AudioClip[7]; 
	AudioClip[] chimesClips = new AudioClip[7]; 
	AudioClip[] fizzbellClips = new AudioClip[7]; 
	AudioClip[] cymbal606Clips = new AudioClip[4]; 
	/// <summary>
	/// Indices 0 to 6 hold the long C to B clips and indices 7 to 13 hold the short C to B clips.
	/// </summary>
	AudioClip[] epianoClips = new AudioClip[14]; 
	AudioClip[] stabsClips = new AudioClip[7]; 
	AudioClip[] glideClips = new AudioClip[7]; 
	float[] quantizedPitches = new float[43]; 
	/// <summary>
	/// Echo delay times in milliseconds, the unit of AudioEchoFilter.delay; delayPedal draws only
	/// from indices 0 to 4.
	/// </summary>
	float[] quantizedDelays = new float[12]; 

	int nameNumber;
	int lastPlayed;
	int playChance=10000;
	int startTime=1;
	int playTime=22050;
	public AudioEchoFilter dubber;
	public AudioChorusFilter chorus;
	public AudioHighPassFilter hpf;
	public AudioLowPassFilter lpf;
	public float hpfInc;
	public bool hpfDir;
	bool audMute;
	int seconds;
	string soundName;
	float volumeMin, volumeMax;
	float thisVolume;
	string panDirection;
	float panInc;

	//for interactive music objects

	public int patternCount;
	/// <summary>
	/// Expected to be one of C, D, E, F#, G, A or B. Any other value matches no branch in the
	/// choosers, so the previous clip stays in place.
	/// </summary>
	public string rootNote;
	/// <summary>
	/// Expected to be "long" or "short". Any other value leaves the clip unchanged in every chooser
	/// except chooseCymbal606's volume step and chooseHiHat's volume step.
	/// </summary>
	public string noteLength;
	/// <summary>
	/// Stays true until the first chooseRootNote call. While it is true, the chooser's first picks
	/// are forced to long and G.
	/// </summary>
	public bool firstTime;

	//for seq
	public int Base = 4;
	public int Step = 3;
	public float BPM = 124;

	/// <summary>
	/// Seconds per step, computed as (60 / BPM) / (Base / 4).
	/// </summary>
	float interval;         
	/// <summary>
	/// The absolute Time.time at which the next tick is due.
	/// </summary>
	float nextTime;         
	/// <summary>
	/// Runs from 1 to Step and wraps back to 1.
	/// </summary>
	public int CurrentStep  = 1;             
	/// <summary>
	/// Counts up from 1 and never wraps. The modulo tests in DoTick key every part's timing off it.
	/// </summary>
	public int CurrentMeasure = 1;           

	void Start () {
		
		// Each AddComponent call adds a new component. Start runs once per instance, so each
		// object gets one source and one of each filter.
		aud = gameObject.AddComponent<AudioSource>();

		dubber = gameObject.AddComponent<AudioEchoFilter>();
		chorus = gameObject.AddComponent<AudioChorusFilter>();
		hpf = gameObject.AddComponent<AudioHighPassFilter>();
		lpf = gameObject.AddComponent<AudioLowPassFilter>();

		// All four filters start disabled, and the per-name blocks below switch some of them on.
		// hpf is configured here, but every block below leaves it off.
		dubber.enabled=false;
		chorus.enabled=false;
		hpf.enabled=false;
		hpf.cutoffFrequency=10.0f;
		hpf.highpassResonanceQ=5.0f;
		lpf.enabled=false;
		// The low-pass cutoff is 100 Hz, and only the bass block enables it.
		lpf.cutoffFrequency=100.0f;
		lpf.lowpassResonanceQ=1.0f;
		hpfInc=1.0f;
		hpfDir=true;
		aud.reverbZoneMix=1.0f;

		// Resources.Load returns null when nothing exists at the path. In that case the field
		// stays null and the part sounds nothing when that clip is chosen.
		sound1 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_A_D_4bars");
		sound2 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_A_E_4bars");
		sound3 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_B_DD_E_F#_4bars");
		sound4 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_E_A_G_4bars");
		sound5 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_G_D_GF#_4bars");
		sound6 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_A_long_4bars");
		sound7 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_B_long_4bars");
		sound8 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_C_long_4bars");
		sound9 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_D_long_4bars");
		sound10 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_E_long_4bars");
		sound11 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_F#_long_4bars");
		sound12 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_G_long_4bars");
		sound13 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_G_long_long_4bars");
		sound14 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_A_long_long_4bars");
		sound15 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_B_long_long_4bars");
		sound16 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_C_long_long_4bars");
		sound17 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_D_long_long_4bars");
		sound18 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_E_long_long_4bars");
		sound19 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_F#_long_long_4bars");
		sound20 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_C_GAG_C_4bars");
		sound21 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_C_BAF#_E_4bars");
		sound22 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_E_F#G_B_4bars");
		sound23 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_D_EBAGE_D_4bars");
		sound24 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_A_EDEF#_A_4bars");
		sound25 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_E_AGF#G_4bars");
		sound26 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_B_AEA_B_4bars");
		sound27 = (AudioClip) Resources.Load("Sounds/wedding_vows/bass_D_AGF#E_D_4bars");
		sound28 = (AudioClip) Resources.Load("Sounds/wedding_vows/pad_Amin_16bars");
		sound29 = (AudioClip) Resources.Load("Sounds/wedding_vows/pad_Bmin_16bars");
		sound30 = (AudioClip) Resources.Load("Sounds/wedding_vows/pad_Cmaj_16bars");
		sound31 = (AudioClip) Resources.Load("Sounds/wedding_vows/pad_Dmaj_16bars");
		sound32 = (AudioClip) Resources.Load("Sounds/wedding_vows/pad_Emin_16bars");
		sound33 = (AudioClip) Resources.Load("Sounds/wedding_vows/pad_F#dim_16bars");
		sound34 = (AudioClip) Resources.Load("Sounds/wedding_vows/pad_Gmaj_16bars");
		sound35 = (AudioClip) Resources.Load("Sounds/wedding_vows/quartz_chimes_A_4bars");
		sound36 = (AudioClip) Resources.Load("Sounds/wedding_vows/quartz_chimes_B_4bars");
		sound37 = (AudioClip) Resources.Load("Sounds/wedding_vows/quartz_chimes_C_4bars");
		sound38 = (AudioClip) Resources.Load("Sounds/wedding_vows/quartz_chimes_D_4bars");
		sound39 = (AudioClip) Resources.Load("Sounds/wedding_vows/quartz_chimes_E_4bars");
		sound40 = (AudioClip) Resources.Load("Sounds/wedding_vows/quartz_chimes_F#_4bars");
		sound41 = (AudioClip) Resources.Load("Sounds/wedding_vows/quartz_chimes_G_4bars");
		sound42 = (AudioClip) Resources.Load("Sounds/wedding_vows/fizzbells_C_4bars");
		sound43 = (AudioClip) Resources.Load("Sounds/wedding_vows/fizzbells_D_4bars");
		sound44 = (AudioClip) Resources.Load("Sounds/wedding_vows/fizzbells_E_4bars");
		sound45 = (AudioClip) Resources.Load("Sounds/wedding_vows/fizzbells_F#_4bars");
		sound46 = (AudioClip) Resources.Load("Sounds/wedding_vows/fizzbells_G_4bars");
		sound47 = (AudioClip) Resources.Load("Sounds/wedding_vows/fizzbells_A_4bars");
		sound48 = (AudioClip) Resources.Load("Sounds/wedding_vows/fizzbells_B_4bars");
		sound49 = (AudioClip) Resources.Load("Sounds/wedding_vows/cymbal_606_1_4bars");
		sound50 = (AudioClip) Resources.Load("Sounds/wedding_vows/cymbal_606_2_4bars");
		sound51 = (AudioClip) Resources.Load("Sounds/wedding_vows/cymbal_606_3_4bars");
		sound52 = (AudioClip) Resources.Load("Sounds/wedding_vows/cymbal_606_4_4bars");
		sound53 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_long_C_4bars");
		sound54 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_long_D_4bars");
		sound55 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_long_E_4bars");
		sound56 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_long_F#_4bars");
		sound57 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_long_G_4bars");
		sound58 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_long_A_4bars");
		sound59 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_long_B_4bars");
		sound60 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_short_C_4bars");
		sound61 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_short_D_4bars");
		sound62 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_short_E_4bars");
		sound63 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_short_F#_4bars");
		sound64 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_short_G_4bars");
		sound65 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_short_A_4bars");
		sound66 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_short_B_4bars");
		sound67 = (AudioClip) Resources.Load("Sounds/wedding_vows/cymbal_hh_5_4bars");
		sound68 = (AudioClip) Resources.Load("Sounds/wedding_vows/cymbal_ride_4bars");
		sound69 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_stabs_C_4bars");
		sound70 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_stabs_D_4bars");
		sound71 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_stabs_E_4bars");
		sound72 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_stabs_F#_4bars");
		sound73 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_stabs_G_4bars");
		sound74 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_stabs_A_4bars");
		sound75 = (AudioClip) Resources.Load("Sounds/wedding_vows/epiano_stabs_B_4bars");
		sound76 = (AudioClip) Resources.Load("Sounds/wedding_vows/glide_C_8bars");
		sound77 = (AudioClip) Resources.Load("Sounds/wedding_vows/glide_D_8bars");
		sound78 = (AudioClip) Resources.Load("Sounds/wedding_vows/glide_E_8bars");
		sound79 = (AudioClip) Resources.Load("Sounds/wedding_vows/glide_F#_8bars");
		sound80 = (AudioClip) Resources.Load("Sounds/wedding_vows/glide_G_8bars");
		sound81 = (AudioClip) Resources.Load("Sounds/wedding_vows/glide_A_8bars");
		sound82 = (AudioClip) Resources.Load("Sounds/wedding_vows/glide_B_8bars");

		// Filling the arrays must follow the loads above, or the arrays would copy the Inspector
		// values instead.
		bassClips[0]=sound1;
		bassClips[1]=sound2;
		bassClips[2]=sound3;
		bassClips[3]=sound4;
		bassClips[4]=sound5;
		bassClips[5]=sound6;
		bassClips[6]=sound7;
		bassClips[7]=sound8;
		bassClips[8]=sound9;
		bassClips[9]=sound10;
		bassClips[10]=sound11;
		bassClips[11]=sound12;
		bassClips[12]=sound13;
		bassClips[13]=sound14;
		bassClips[14]=sound15;
		bassClips[15]=sound16;
		bassClips[16]=sound17;
		bassClips[17]=sound18;
		bassClips[18]=sound19;
		bassClips[19]=sound20;
		bassClips[20]=sound21;
		bassClips[21]=sound22;
		bassClips[22]=sound23;
		bassClips[23]=sound24;
		bassClips[24]=sound25;
		bassClips[25]=sound26;
		bassClips[26]=sound27;
		padClips[0]=sound28;
		padClips[1]=sound29;
		padClips[2]=sound30;
		padClips[3]=sound31;
		padClips[4]=sound32;
		padClips[5]=sound33;
		padClips[6]=sound34;
		chimesClips[0]=sound35;
		chimesClips[1]=sound36;
		chimesClips[2]=sound37;
		chimesClips[3]=sound38;
		chimesClips[4]=sound39;
		chimesClips[5]=sound40;
		chimesClips[6]=sound41;
		fizzbellClips[0]=sound42;
		fizzbellClips[1]=sound43;
		fizzbellClips[2]=sound44;
		fizzbellClips[3]=sound45;
		fizzbellClips[4]=sound46;
		fizzbellClips[5]=sound47;
		fizzbellClips[6]=sound48;
		cymbal606Clips[0]=sound49;
		cymbal606Clips[1]=sound50;
		cymbal606Clips[2]=sound51;
		cymbal606Clips[3]=sound52;
		epianoClips[0]=sound53;
		epianoClips[1]=sound54;
		epianoClips[2]=sound55;
		epianoClips[3]=sound56;
		epianoClips[4]=sound57;
		epianoClips[5]=sound58;
		epianoClips[6]=sound59;
		epianoClips[7]=sound60;
		epianoClips[8]=sound61;
		epianoClips[9]=sound62;
		epianoClips[10]=sound63;
		epianoClips[11]=sound64;
		epianoClips[12]=sound65;
		epianoClips[13]=sound66;
		stabsClips[0]=sound69;
		stabsClips[1]=sound70;
		stabsClips[2]=sound71;
		stabsClips[3]=sound72;
		stabsClips[4]=sound73;
		stabsClips[5]=sound74;
		stabsClips[6]=sound75;
		glideClips[0]=sound76;
		glideClips[1]=sound77;
		glideClips[2]=sound78;
		glideClips[3]=sound79;
		glideClips[4]=sound80;
		glideClips[5]=sound81;
		glideClips[6]=sound82;

		quantizedPitches[0]=0.125f;
		quantizedPitches[1]=0.140625f;
		quantizedPitches[2]=0.15625f;
		quantizedPitches[3]=0.166625f;
		quantizedPitches[4]=0.1875f;
		quantizedPitches[5]=0.208375f;
		quantizedPitches[6]=0.25f;
		quantizedPitches[7]=0.28125f;
		quantizedPitches[8]=0.3125f;
		quantizedPitches[9]=0.33325f;
		quantizedPitches[10]=0.375f;
		quantizedPitches[11]=0.41675f;
		quantizedPitches[12]=0.5f;
		quantizedPitches[13]=0.5625f;
		quantizedPitches[14]=0.625f;
		quantizedPitches[15]=0.666f;
		quantizedPitches[16]=0.75f;
		quantizedPitches[17]=0.8335f;
		quantizedPitches[18]=1.0f;
		quantizedPitches[19]=1.125f;
		quantizedPitches[20]=1.25f;
		quantizedPitches[21]=1.333f;
		quantizedPitches[22]=1.5f;
		quantizedPitches[23]=1.667f;
		quantizedPitches[24]=2.0f;
		quantizedPitches[25]=2.25f;
		quantizedPitches[26]=2.5f;
		quantizedPitches[27]=2.666f;
		quantizedPitches[28]=3.0f;
		quantizedPitches[29]=3.334f;
		quantizedPitches[30]=4.0f;
		quantizedPitches[31]=4.5f;
		quantizedPitches[32]=5.0f;
		quantizedPitches[33]=5.332f;
		quantizedPitches[34]=6.0f;
		quantizedPitches[35]=6.668f;
		quantizedPitches[36]=8.0f;
		quantizedPitches[37]=9.0f;
		quantizedPitches[38]=10.0f;
		quantizedPitches[39]=10.664f;
		quantizedPitches[40]=12.0f;
		quantizedPitches[41]=13.336f;
		quantizedPitches[42]=16.0f;

		// Only indices 0 to 4 are reachable from delayPedal.
		quantizedDelays[0]=1071.429f;
		quantizedDelays[1]=535.714f;
		quantizedDelays[2]=267.857f;
		quantizedDelays[3]=133.929f;
		quantizedDelays[4]=66.964f;
		quantizedDelays[5]=1607.143f;
		quantizedDelays[6]=803.571f;
		quantizedDelays[7]=401.786f;
		quantizedDelays[8]=200.893f;
		quantizedDelays[9]=357.143f;
		quantizedDelays[10]=178.571f;
		quantizedDelays[11]=89.286f;

		// The range 0.1 to 0.5 also bounds the choosers' volume random walk. The generic roll runs
		// first, so the name checks below override it, giving bass a fixed 0.35 and hihat a fixed
		// 0.5.
		volumeMin=0.1f;
		volumeMax=0.5f;
		aud.volume=Random.Range(volumeMin, volumeMax);
		if (name=="bass") { aud.volume=0.35f; }
		if (name=="cymbal606") { aud.volume=Random.Range(volumeMin, volumeMax*0.75f); }
		if (name=="stabs") { aud.volume=Random.Range(volumeMin, volumeMax*0.5f); }
		if (name=="hihat") { aud.volume=volumeMax; }
		if (name=="glide") { aud.volume=Random.Range(volumeMin, volumeMax*0.75f); }
		aud.playOnAwake=false;
		// With minDistance equal to maxDistance, distance attenuation does not lower the level
		// anywhere within 5555 units. The fully 3D blend still pans by position.
		aud.maxDistance=5555.0f;
		aud.minDistance=aud.maxDistance;
		aud.loop=false;
		// A Doppler level of zero stops movement of the object or listener from bending the pitch
		// of the clips.
		aud.dopplerLevel=0.0f;
		aud.spatialBlend=1.0f;
		aud.pitch=1.0f;


		//custom mixer configurations per object type

		if(name=="bass"){
			// The bass gets only the low-pass filter, and a reverb zone mix of 0 keeps it dry.
			dubber.enabled=false;
			chorus.enabled=false;
			hpf.enabled=false;
			lpf.enabled=true;
			aud.reverbZoneMix=0.0f;			
		}
		// The pad block does not touch lpf, so the filter stays disabled as set earlier.
		if(name=="pad"){
			dubber.enabled=false;
			chorus.enabled=false;
			hpf.enabled=false;
			aud.reverbZoneMix=1.0f;			
		}
		if(name=="chimes"){
			// Chimes and fizzbell get both echo and chorus, while epiano, hihat and stabs get echo
			// only.
			dubber.enabled=true;
			chorus.enabled=true;
			hpf.enabled=false;
			aud.reverbZoneMix=1.0f;			
		}
		if(name=="fizzbell"){
			dubber.enabled=true;
			chorus.enabled=true;
			hpf.enabled=false;
			aud.reverbZoneMix=1.0f;			
		}
		if(name=="cymbal606"){
			dubber.enabled=false;
			chorus.enabled=false;
			hpf.enabled=false;
			aud.reverbZoneMix=1.0f;			
		}
		if(name=="epiano"){
			dubber.enabled=true;
			chorus.enabled=false;
			hpf.enabled=false;
			aud.reverbZoneMix=1.0f;			
		}
		if(name=="hihat"){
			dubber.enabled=true;
			chorus.enabled=false;
			hpf.enabled=false;
			aud.reverbZoneMix=1.0f;			
		}
		if(name=="stabs"){
			dubber.enabled=true;
			chorus.enabled=false;
			hpf.enabled=false;
			aud.reverbZoneMix=1.0f;			
		}
		if(name=="glide"){
			dubber.enabled=false;
			chorus.enabled=false;
			hpf.enabled=false;
			aud.reverbZoneMix=1.0f;			
		}

		//for interactive music objects

		rootNote="G";
		// These defaults match what the chooser forces on its first pass, so every part's first
		// clip is picked for long G.
		noteLength="long";
		patternCount=1;
		firstTime=true;
		// This only selects the clip. Playback waits until DoTick reaches that part's measure.
		if(name=="bass") chooseBass();
		if(name=="pad") choosePad();
		if(name=="chimes") chooseChimes();
		if(name=="fizzbell") chooseFizzbell();
		if(name=="cymbal606") chooseCymbal606();
		if(name=="epiano") chooseEpiano();
		if(name=="hihat") chooseHiHat();
		if(name=="stabs") chooseStabs();
		if(name=="glide") chooseGlide();


		//sequencer setup
		StopCoroutine("DoTick");

	
		// The counters reset after any running DoTick has been stopped by name, so each object
		// runs only one sequencer.
		CurrentStep  = 1;
		CurrentMeasure = 1;
		// Worked example: Base 4 gives a noteValue of 1, and BPM 124 gives 60 / 124 ≈ 0.4839 s per
		// beat. The interval is therefore ≈ 0.4839 s, and a 3-step measure lasts ≈ 1.452 s. Base 8
		// would halve the interval.
		float noteValue = Base / 4f;
		float bpmInterval = 60.0f / BPM;
		interval = bpmInterval / noteValue;
		// nextTime starts at now, and the coroutine body runs up to its first yield inside
		// StartCoroutine. As a result, measure 1's step-1 events, such as the cymbal and the
		// chooser's first pick, happen during Start.
		nextTime = Time.time;	
		StartCoroutine("DoTick");


	}

	//for interactive music objects

	void newRootNoteForChildren(string newNote){
		// This only stores the note. A part hears it at its next scheduled choose call.
		rootNote=newNote;
	}

	void newLength(string newNoteLength){
		noteLength=newNoteLength;
	}
	/// <summary>
	/// The coin flip happens first and firstTime then overrides it. This call must come before
	/// chooseRootNote, which clears firstTime; otherwise the first length would be random.
	/// </summary>
	void chooseLength(){
		if(Random.Range(0,2)==0) noteLength="short";
		else noteLength="long";
		if(firstTime==true){
			noteLength="long";
		}

		// The choice goes to every component on this GameObject or its ancestors that has a
		// setNewLengthOnParent method.
		SendMessageUpwards("setNewLengthOnParent",noteLength);
	}

	void chooseRootNote(){ 
		// Range(0,8) yields 0 to 7, and 7 matches no branch, so the previous root is kept. The
		// root therefore repeats with a chance of 2 in 8: one draw of its own letter plus the draw
		// of 7.
		int rand=Random.Range(0,8);
		if (rand == 0) rootNote = "C";
		if (rand == 1) rootNote = "D";
		if (rand == 2) rootNote = "E";
		if (rand == 3) rootNote = "F#";
		if (rand == 4) rootNote = "G";
		if (rand == 5) rootNote = "A";
		if (rand == 6) rootNote = "B";
		// The first call ends with G no matter what was drawn, and it clears the flag that
		// chooseLength also reads.
		if(firstTime==true){
			rootNote="G";
			firstTime=false;
		}
		SendMessageUpwards("setRootNoteOnParent",rootNote);

	}


	//quantized scale choosers

	void chooseBass(){
		// Each root has two long variants. Range(0,2) and Range(1,3) each yield two values, so
		// each variant has a 50/50 chance.
		if(noteLength=="long"){
			if(rootNote=="C"){
				int rand=Random.Range(0,2);
				if(rand==0) aud.clip=sound8;
				if(rand==1) aud.clip=sound16;
			}
			else if(rootNote=="D"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound9;
				if(rand==2) aud.clip=sound17;
			}
			else if(rootNote=="E"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound10;
				if(rand==2) aud.clip=sound18;
			}
			else if(rootNote=="F#"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound11;
				if(rand==2) aud.clip=sound19;
			}
			else if(rootNote=="G"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound12;
				if(rand==2) aud.clip=sound13;
			}
			else if(rootNote=="A"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound6;
				if(rand==2) aud.clip=sound14;
			}
			else if(rootNote=="B"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound7;
				if(rand==2) aud.clip=sound15;
			}
		}
		else if(noteLength=="short"){
			// For short notes, C has two options, D and E have three, and A and B have two. Both
			// draws for F# and for G select sound5.
			if(rootNote=="C"){
				int rand=Random.Range(0,2);
				if(rand==0) aud.clip=sound20;
				if(rand==1) aud.clip=sound21;
			}
			else if(rootNote=="D"){			
				int rand=Random.Range(0,3);
				if(rand==0) aud.clip=sound1;
				if(rand==1) aud.clip=sound23;
				if(rand==2) aud.clip=sound27;
			}
			else if(rootNote=="E"){			
				int rand=Random.Range(0,3);
				if(rand==0) aud.clip=sound4;
				if(rand==1) aud.clip=sound22;
				if(rand==2) aud.clip=sound25;
			}
			else if(rootNote=="F#"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound5;
				if(rand==2) aud.clip=sound5;
			}
			else if(rootNote=="G"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound5;
				if(rand==2) aud.clip=sound5;
			}
			else if(rootNote=="A"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound2;
				if(rand==2) aud.clip=sound24;
			}
			else if(rootNote=="B"){			
				int rand=Random.Range(1,3);
				if(rand==1) aud.clip=sound3;
				if(rand==2) aud.clip=sound26;
			}
		}

	}

	/// <summary>
	/// Exactly one of these independent ifs can match. After the clip is chosen, the volume takes a
	/// random step.
	/// </summary>
	void choosePad(){
		if(rootNote=="A"){aud.clip=padClips[0];}
		if(rootNote=="B"){aud.clip=padClips[1];}
		if(rootNote=="C"){aud.clip=padClips[2];}
		if(rootNote=="D"){aud.clip=padClips[3];}
		if(rootNote=="E"){aud.clip=padClips[4];}
		if(rootNote=="F#"){aud.clip=padClips[5];}
		if(rootNote=="G"){aud.clip=padClips[6];}
		// Worked example: a volume of 0.48 plus a step of 0.03 gives 0.51, which is at or above
		// 0.5, so the volume is re-rolled between 0.1 and 0.5 instead of clamped.
		aud.volume +=Random.Range(-0.05f,0.05f);
		if(aud.volume>=volumeMax || aud.volume<=volumeMin){aud.volume=Random.Range(volumeMin,volumeMax);}
	}

	void chooseChimes(){
		if(rootNote=="A"){aud.clip=chimesClips[0];}
		if(rootNote=="B"){aud.clip=chimesClips[1];}
		if(rootNote=="C"){aud.clip=chimesClips[2];}
		if(rootNote=="D"){aud.clip=chimesClips[3];}
		if(rootNote=="E"){aud.clip=chimesClips[4];}
		if(rootNote=="F#"){aud.clip=chimesClips[5];}
		if(rootNote=="G"){aud.clip=chimesClips[6];}
		aud.volume +=Random.Range(-0.05f,0.05f);
		if(aud.volume>=volumeMax || aud.volume<=volumeMin){aud.volume=Random.Range(volumeMin,volumeMax);}
	}

	void chooseFizzbell(){
		// Fizzbell sounds only in short sections.
		if(noteLength=="short"){
			if(rootNote=="C"){aud.clip=fizzbellClips[0];}
			if(rootNote=="D"){aud.clip=fizzbellClips[1];}
			if(rootNote=="E"){aud.clip=fizzbellClips[2];}
			if(rootNote=="F#"){aud.clip=fizzbellClips[3];}
			if(rootNote=="G"){aud.clip=fizzbellClips[4];}
			if(rootNote=="A"){aud.clip=fizzbellClips[5];}
			if(rootNote=="B"){aud.clip=fizzbellClips[6];}
			aud.volume +=Random.Range(-0.05f,0.05f);
			if(aud.volume>=volumeMax || aud.volume<=volumeMin){aud.volume=Random.Range(volumeMin,volumeMax);}
		}
		else if(noteLength=="long"){
			// Clearing the clip makes DoTick's Play call produce no sound during long sections.
			aud.clip=null;
		}
	}

	void chooseCymbal606(){
		if(noteLength=="long"){
			// Integer Random.Range excludes its maximum, so this picks index 0 to 3 of the four
			// cymbals.
			aud.clip=cymbal606Clips[Random.Range(0,cymbal606Clips.Length)];
		}
		else if(noteLength=="short"){
			aud.clip=sound68; //cymbal ride short
		}
		aud.volume +=Random.Range(-0.05f,0.05f);
		// The cymbal's walk is held between 0.1 and 0.375, which is three quarters of volumeMax.
		if(aud.volume>=volumeMax*0.75f || aud.volume<=volumeMin){aud.volume=Random.Range(volumeMin,volumeMax*0.75f);}
	}

	void chooseEpiano(){
		if(noteLength=="long"){
			if(rootNote=="C"){aud.clip=epianoClips[0];}
			if(rootNote=="D"){aud.clip=epianoClips[1];}
			if(rootNote=="E"){aud.clip=epianoClips[2];}
			if(rootNote=="F#"){aud.clip=epianoClips[3];}
			if(rootNote=="G"){aud.clip=epianoClips[4];}
			if(rootNote=="A"){aud.clip=epianoClips[5];}
			if(rootNote=="B"){aud.clip=epianoClips[6];}
			aud.volume +=Random.Range(-0.05f,0.05f);
			if(aud.volume>=volumeMax || aud.volume<=volumeMin){aud.volume=Random.Range(volumeMin,volumeMax);}
		}
		else if(noteLength=="short"){
			if(rootNote=="C"){aud.clip=epianoClips[7];}
			if(rootNote=="D"){aud.clip=epianoClips[8];}
			if(rootNote=="E"){aud.clip=epianoClips[9];}
			if(rootNote=="F#"){aud.clip=epianoClips[10];}
			if(rootNote=="G"){aud.clip=epianoClips[11];}
			if(rootNote=="A"){aud.clip=epianoClips[12];}
			if(rootNote=="B"){aud.clip=epianoClips[13];}
			aud.volume +=Random.Range(-0.05f,0.05f);
			if(aud.volume>=volumeMax || aud.volume<=volumeMin){aud.volume=Random.Range(volumeMin,volumeMax);}
		}
	}

	/// <summary>
	/// The hi-hat plays only in short sections and has no clip in long ones.
	/// </summary>
	void chooseHiHat(){
		if(noteLength=="short"){
			aud.clip=sound67; //cymbal hh 5 short
		}
		else if(noteLength=="long"){
			aud.clip=null;
		}
		// This step has no range check after it, so the volume drifts by up to 0.05 per call.
		aud.volume +=Random.Range(-0.05f,0.05f);

	}

	void chooseStabs(){
		if(noteLength=="short"){
			if(rootNote=="C"){aud.clip=stabsClips[0];}
			if(rootNote=="D"){aud.clip=stabsClips[1];}
			if(rootNote=="E"){aud.clip=stabsClips[2];}
			if(rootNote=="F#"){aud.clip=stabsClips[3];}
			if(rootNote=="G"){aud.clip=stabsClips[4];}
			if(rootNote=="A"){aud.clip=stabsClips[5];}
			if(rootNote=="B"){aud.clip=stabsClips[6];}
			aud.volume +=Random.Range(-0.05f,0.05f);
			// The stabs' walk is held between 0.1 and 0.25, which is half of volumeMax.
			if(aud.volume>=volumeMax*0.5f || aud.volume<=volumeMin){aud.volume=Random.Range(volumeMin,volumeMax*0.5f);}
		}
		else if(noteLength=="long"){
			aud.clip=null;
		}
	}

	void chooseGlide(){
		if(noteLength=="short"){
			if(rootNote=="C"){aud.clip=glideClips[0];}
			if(rootNote=="D"){aud.clip=glideClips[1];}
			if(rootNote=="E"){aud.clip=glideClips[2];}
			if(rootNote=="F#"){aud.clip=glideClips[3];}
			if(rootNote=="G"){aud.clip=glideClips[4];}
			if(rootNote=="A"){aud.clip=glideClips[5];}
			if(rootNote=="B"){aud.clip=glideClips[6];}
			aud.volume +=Random.Range(-0.05f,0.05f);
			// The glide's walk is held between 0.1 and 0.375.
			if(aud.volume>=volumeMax*0.75f || aud.volume<=volumeMin){aud.volume=Random.Range(volumeMin,volumeMax*0.75f);}
		}
		else if(noteLength=="long"){
			aud.clip=null;
		}
	}

	//sequencer


	IEnumerator DoTick()
	{
		// One pass of this loop is one step. Every event below fires only on step 1, the first
		// step of a measure.
		while (true)
		{
			// Every object re-rolls its chorus and echo settings each measure, even when those
			// filters are disabled.
			if (CurrentStep == 1)
			{
				chorusPedal();
				delayPedal();
				// The cymbal is re-picked and played at the start of every measure.
				if(name=="cymbal606"){
					chooseCymbal606();
					aud.Play();
				}		
				// These parts play at measures 4, 8, 12 and so on. The else-if chain is safe
				// because each object has only one name.
				if(CurrentMeasure%4==0){
					if(name=="hihat"){
						chooseHiHat();
						aud.Play();
					}		
					else if(name=="bass"){
						chooseBass();
						aud.Play();
					}		
					else if(name=="epiano"){
						chooseEpiano();
						aud.Play();					
					}
					else if(name=="stabs"){
						chooseStabs();
						aud.Play();
					}
				}	
			}

			// These parts play at measures 8, 16, 24 and so on. The nudge after Play changes the
			// ringing clip at once and is not range-checked until the next choose call.
			if (CurrentStep == 1 && CurrentMeasure%8==0)
			{
				if(name=="chimes"){
					chooseChimes();
					aud.Play();
					aud.volume+=Random.Range(-0.05f,0.05f);
				}
				else if(name=="fizzbell"){
					chooseFizzbell();
					aud.Play();
					aud.volume+=Random.Range(-0.05f,0.05f);
				}
				else if(name=="glide"){
					chooseGlide();
					aud.Play();
					aud.volume+=Random.Range(-0.05f,0.05f);
				}
			}


			// At measures 16, 32 and so on, the pedals are rolled a second time on this tick, and
			// these later values are the ones that stay.
			if (CurrentStep == 1 && CurrentMeasure%16==0)
			{
				chorusPedal();
				delayPedal();
				if(name=="pad"){
					choosePad();
					aud.Play();
				}
			}


			//slow events

			if(CurrentStep==1 && CurrentMeasure%16==1 && name=="chooser"){
				chooseLength();
				chooseRootNote();
				Debug.Log("the chooser chose Length: "+noteLength+", root note: "+rootNote);
			}






			// Adding to an absolute target time, rather than waiting a fixed interval, keeps
			// frame-to-frame lateness from building up over many steps.
			nextTime += interval;
			// If the tick is already late, the wait is zero or negative, and the next step runs on
			// the following frame.
			yield return new WaitForSeconds(nextTime - Time.time);
			CurrentStep ++;
			// With Step 3, the loop runs steps 1, 2 and 3, then returns to step 1 of the next
			// measure.
			if (CurrentStep > Step)
			{
				CurrentStep = 1;
				CurrentMeasure++;
				// Any BPM change made elsewhere is overwritten here before the interval is
				// recomputed. Only a change to Base alters the tempo, and it takes effect from the
				// next measure.
				BPM=124.0f;
				interval = 60.0f / BPM / (Base / 4f);			
			}
		}
	}


	/// <summary>
	/// This sets random chorus parameters while the dry mix stays at 1, so the unprocessed signal
	/// always passes at full level. The delay range is 0.1 to 40 ms, and each of the three wet taps
	/// ranges from 0 to 0.7.
	/// </summary>
	public void chorusPedal(){
		chorus.delay=Random.Range(0.1f, 40.0f);
		chorus.depth=Random.Range(0.0f,0.3f);
		chorus.dryMix=1.0f;
		chorus.rate=Random.Range(0.1f,0.9f);
		chorus.wetMix1=Random.Range(0.0f,0.7f);
		chorus.wetMix2=Random.Range(0.0f,0.7f);
		chorus.wetMix3=Random.Range(0.0f,0.7f);
	}

	public void delayPedal(){
		// Integer Random.Range(0,5) picks one of indices 0 to 4.
		dubber.delay=quantizedDelays[Random.Range(0,5)];
		// The decay ratio is the level kept on each repeat, so values near 0.99 give long echo
		// tails. The dry mix stays at 1, as in the chorus.
		dubber.decayRatio=Random.Range(0.5f,0.99f);
		dubber.dryMix=1.0f;
		dubber.wetMix=Random.Range(0.1f,0.75f);
	}








	/// <summary>
	/// All timing runs in DoTick, so nothing happens here each frame.
	/// </summary>
	void Update () {
	}
}
