using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashVideo : MonoBehaviour {
    public bool whiplash;
    public bool Vital;
    public bool pelderix;
    IEnumerator Start() {

        // Checked in order Vital, whiplash, pelderix; the first flag set wins, and with none set
        // no video plays.
        if(Vital){
            Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if(whiplash){
            Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if(pelderix){
            Handheld.PlayFullScreenMovie("PELDERIX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        // The 3-second wait starts after playback ends or a touch cancels it.
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Main_Menu");
    }
}
