/*
 * Plays a splash sound after half a second, waits for the clip plus another half second, then
 * loads scene build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SplshScreen : MonoBehaviour
{
    public GameObject mAudio;

    public AudioClip mClip;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine("Countdown");
    }
	
    IEnumerator Countdown()
    {
        yield return new WaitForSeconds(.5f);
        mAudio.GetComponent<AudioSource>().Play();
        // The wait uses mClip's length, not whatever clip the AudioSource on mAudio actually
        // plays.
        yield return new WaitForSeconds(mClip.length);
        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene(1);
    }
}
