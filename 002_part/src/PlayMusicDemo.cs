/*
 * Hands SoundToPlay to the MusicPlaying script's SettupNewTrack each time the action fires.
 */
using UnityEngine;


[System.Serializable]
public class PlayMusicDemo : BaseAction
{
    public AudioClip SoundToPlay;
    public MusicPlaying SoundPlayingScript;
    
	public override void OnAction()
	{
	    SoundPlayingScript.SettupNewTrack(SoundToPlay);
	}
    
}
