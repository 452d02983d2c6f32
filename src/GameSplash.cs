/*
 * Plays the videoName movie full screen when it is not null, then loads the Main_Menu scene after
 * a wait of 0.01 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class GameSplash : MonoBehaviour {
    public string videoName;

    void Start ()
    {
       
        // An empty string passes this check, so the movie call is still made with it.
        if (videoName != null)
        {
            Handheld.PlayFullScreenMovie(videoName, Color.black, FullScreenMovieControlMode.CancelOnInput);
            
        }
        StartCoroutine(showSplash());
       
    }
   
    IEnumerator showSplash()
    {
        yield return new WaitForSeconds(0.01f);
        SceneManager.LoadScene("Main_Menu");
    }
}
