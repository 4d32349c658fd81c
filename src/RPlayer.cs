/*
 * Plays game audio through AudioSource components that Start adds to this GameObject: one main
 * music source, a second background music source, and one source for each parallel clip slot that
 * has a clip assigned. Start also publishes the component through the static Instance, which other
 * scripts check before calling its Play and Stop methods. PlayMusic and PlayMusicLevelselection
 * share the main source, so starting one track replaces the other. The Play and Stop methods need
 * Start to have run first, because the sources are created there.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {
	
	/// <summary>
	/// Main music source, switched between music and levelselectionmusic.
	/// </summary>
	AudioSource musicsource;
	AudioSource musicsource2;
	/// <summary>
	/// Each clip source stays null unless the matching ParallelClip field is set in the inspector,
	/// so its PlayClip and StopClip methods need that clip assigned.
	/// </summary>
	AudioSource clip1source;
	AudioSource clip2source;
	AudioSource clip3source;
	AudioSource clip4source;
    AudioSource clip5source;

	[Header("Music Clip")]
    public bool MusicPlayDefault = true;
	public AudioClip music;
	public bool MusicLoop = true;
	[Range(0,1)]
	public float musicvolume  = 1;
	
	
	/// <summary>
	/// Played on the main source, so it uses the main source's volume and loop settings.
	/// </summary>
	public AudioClip levelselectionmusic;
	
	public AudioClip playbg2music;
	public bool MusicLoopPlaybg = true;
	[Range(0,1)]
	public float musicvolume2playBG  = 1;
	
	[Header("Parallel Clip1")]
	public AudioClip ParallelClip1;
	public bool clip1loop = false;
	
	[Header("Parallel Clip2")]
	public AudioClip ParallelClip2;
	public bool clip2loop = false;
	
	[Header("Parallel Clip3")]
	public AudioClip ParallelClip3;
	public bool clip3loop = false;
	
	[Header("Parallel Clip4")]
	public AudioClip ParallelClip4;
	public bool clip4loop = false;

    [Header("Parallel Clip5")]
    public AudioClip ParallelClip5;
    public bool clip5loop = false;

    /// <summary>
    /// Null until this component's Start has run, which is why callers test it before use.
    /// </summary>
    public static RPlayer Instance;
	// Use this for initialization
	void Start () {
        Instance = this;
		musicsource = gameObject.AddComponent<AudioSource> ();
		musicsource.volume = musicvolume;
		musicsource.clip = music;
		musicsource.loop = MusicLoop;
        // When MusicPlayDefault is false, the main source is set up but stays silent until
        // PlayMusic or PlayMusicLevelselection is called.
        if (MusicPlayDefault) { musicsource.Play(); }
        
        // The second music source loops by MusicLoopPlaybg. It does not auto-play; PlayMusic2
        // starts it.
        musicsource2 = gameObject.AddComponent<AudioSource> ();
        musicsource2.volume = musicvolume2playBG;
        musicsource2.clip = playbg2music;
        musicsource2.loop = MusicLoopPlaybg;
        
        // Only the loop flag is set here. The clip is assigned each time its Play method runs.
        if (ParallelClip1 != null) {
			clip1source = gameObject.AddComponent<AudioSource> ();
			clip1source.loop = clip1loop;
		}
		if (ParallelClip2 != null) {
			clip2source = gameObject.AddComponent<AudioSource> ();
			clip2source.loop = clip2loop;
		}
		if (ParallelClip3 != null) {
			clip3source = gameObject.AddComponent<AudioSource> ();
			clip3source.loop = clip3loop;
		}
		if (ParallelClip4 != null) {
			clip4source = gameObject.AddComponent<AudioSource> ();
			clip4source.loop = clip4loop;
		}
		if (ParallelClip5 != null) {
			clip5source = gameObject.AddComponent<AudioSource> ();
			clip5source.loop = clip5loop;
		}
	}
	
	public void PlayMusic(){
		// Calling Play on a source that is already playing starts the track again from the
		// beginning.
		musicsource.clip = music;
        Debug.Log("ParallelClip2::" + music.name);
        musicsource.Play ();
	}
	public void PlayMusicLevelselection(){
		musicsource.clip = levelselectionmusic;
		musicsource.Play ();
	}
	public void PlayMusic2(){
		musicsource2.Play ();
	}
	
	/// <summary>
	/// Stops both music sources but leaves any parallel clips playing.
	/// </summary>
	public void StopMusic(){
		musicsource.Stop ();
		musicsource2.Stop();
	}
	
	public void PlayClip1(){
	    clip1source.clip = ParallelClip1;
		clip1source.Play ();
	}
	public void StopClip1(){
		clip1source.Stop ();
	}
	
	
	public void PlayClip2(){
		clip2source.clip = ParallelClip2;
        Debug.Log("ParallelClip2::" + ParallelClip2.name);
        clip2source.Play ();
	}
	public void StopClip2(){
		clip2source.Stop ();
	}
	
	public void PlayClip3(){
		clip3source.clip = ParallelClip3;
		clip3source.Play ();
	}
	public void StopClip3(){
		clip3source.Stop ();
	}
	
	public void PlayClip4(){
		clip4source.clip = ParallelClip4;
		clip4source.Play ();
	}
	
	/// <summary>
	/// Uses the fifth parallel slot, so ParallelClip5 must be assigned.
	/// </summary>
	public void PlayCoinSound()
	{
		clip5source.clip = ParallelClip5;
		clip5source.Play ();
	}

	public void StopClip4(){
		clip4source.Stop ();
	}
}
