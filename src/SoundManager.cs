/*
 * Central audio player reached through a static Instance. Background music runs on the first
 * AudioSource on this object. Effects go through MakeSound, which stays silent whenever the Sound
 * preference is off.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	AudioSource[] AudioSources;
	public static SoundManager Instance;
	public AudioClip ClipBackGround;
	
	public AudioClip ClipDestroyGemsEffect;
	public AudioClip ClipSelectGemEffect;
	public AudioClip Tick;
	public AudioClip ClipAddScoreEffect;
	
	public AudioClip Skill1_LightningEffect;
	public AudioClip Skill2_BombEffect;
	public AudioClip Skill3_TurnEffect;	
	
	public AudioClip DialogPop;
	
	public AudioClip Cheering;
	
	public AudioClip Clapping;
	
	public AudioClip PowerUp;

    public AudioClip SettleDown;

    public AudioClip SuccessAlert;

    public AudioClip TargetReached;

    public AudioClip LevelFailed;
	


	void Awake()
	{
		// A second instance only logs an error; it still replaces Instance.
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of SoundEffectsHelper!");
		}
		
		Instance = this;
	}

	void Start(){
		// Collects every AudioSource on this object; PlayBackGroundSound uses index 0, so at least
		// one must exist.
		AudioSources = GetComponents<AudioSource> ();
		PlayBackGroundSound ();
	}
	

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.A)) {
			PlayBackGroundSound();		
		}
	}
	
	void PlaySound(AudioClip SoundClip)
	{
		for (int i=0; i<AudioSources.Length; i++) {
			// Takes the first idle source; if all are playing, the clip is not played.
			if (!AudioSources[i].isPlaying) {			
				AudioSources[i].clip =SoundClip;
				AudioSources[i].Play ();
				break;
			}
		}
	}
	
	public void PlayBackGroundSound(){
		
		if (PlayerPrefsX.GetBool ("Sound")) {		
			AudioSources[0].clip =ClipBackGround;
			AudioSources[0].Play ();
		} else {
			AudioSources[0].Stop ();	
		}
	}

	public void MakeSound(AudioClip SoundClip){		
		if (PlayerPrefsX.GetBool ("Sound")) {		
			// PlayClipAtPoint plays through a temporary source, so overlapping effects don't cut
			// each other off.
			AudioSource.PlayClipAtPoint (SoundClip, transform.position);
		}
	}
	
	void StopSound(AudioClip originalClip)
	{
		AudioSource.PlayClipAtPoint (originalClip, transform.position);
	}
	
}
