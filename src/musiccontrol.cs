/*
 * Singleton for the looping music track. Start makes sure the track is playing but silent, and
 * fadeIn and fadeOut tween the current music source's volume through iTween, which calls
 * changeAudio by name each frame. fadeIn eases to 0.9 over two seconds, fadeOut to 0 over one.
 */
using UnityEngine;

public class musiccontrol : MonoBehaviour {

	public static musiccontrol Instance;
	
	public musiccontrol() {
        Instance = this;
    }
	
	/// <summary>
	/// Both branches end with the volume at 0, so the track is heard only after fadeIn.
	/// </summary>
	void Start () {
		if(AudioController.IsPlaying("expander_15_final_lopped")){
			AudioObject audioToFade = AudioController.GetCurrentMusic();
			audioToFade.GetComponent<AudioSource>().volume = 0;
		}else{
			AudioController.PlayMusic("expander_15_final_lopped");
			AudioObject audioToFade = AudioController.GetCurrentMusic();
			audioToFade.GetComponent<AudioSource>().volume = 0;
		}
		
	}
	
	public void fadeOut(){
		// Does nothing if the track is not playing.
		if( AudioController.IsPlaying("expander_15_final_lopped") ){
			AudioObject audioToFade = AudioController.GetCurrentMusic();
			iTween.ValueTo(this.gameObject, iTween.Hash("from", audioToFade.GetComponent<AudioSource>().volume, "to", 0.0f, "time", 1.0, "onUpdate", "changeAudio" ) );
		}
	}

	public void fadeIn(){
		if( AudioController.IsPlaying("expander_15_final_lopped") ){
			AudioObject audioToFade = AudioController.GetCurrentMusic();
			iTween.ValueTo(this.gameObject, iTween.Hash("from", audioToFade.GetComponent<AudioSource>().volume, "to", 0.9f, "time", 2.0, "onUpdate", "changeAudio" ) );
		}else{
			AudioController.PlayMusic("expander_15_final_lopped");
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 0f, "to", 0.9f, "time", 2.0, "onUpdate", "changeAudio" ) );
		}
	}
	/// <summary>
	/// The current music is looked up on every call, so if the track changes mid-fade the new one
	/// gets the volume.
	/// </summary>
	private void changeAudio( float volume ) {
        AudioObject audioToFade = AudioController.GetCurrentMusic();
		audioToFade.GetComponent<AudioSource>().volume = volume;
    }

	
}
