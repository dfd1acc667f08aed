/*
 * Pauses by setting Time.timeScale to 0 and swapping the game UI for the pause screen, and resumes
 * by reversing both; Credits plays a video on the main camera whose end toggles the pause state
 * again.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    public GameObject UI;
    public GameObject PauseScreen;
    public GameObject mainCam;
    private bool isPause;
    private bool creditsPlaying;

    public void Update()
    {
            // Removing before adding leaves exactly one subscription, even though this runs every
            // frame.
            mainCam.GetComponent<UnityEngine.Video.VideoPlayer>().loopPointReached -= CreditsEnded;
            mainCam.GetComponent<UnityEngine.Video.VideoPlayer>().loopPointReached += CreditsEnded;
    }
    void CreditsEnded(UnityEngine.Video.VideoPlayer vp)
    {
        PauseAndResume();
    }


    public void PauseAndResume()
    {
        if (!isPause)
        {
            Time.timeScale = 0;
            UI.gameObject.SetActive(false);
            PauseScreen.gameObject.SetActive(true);
            isPause = true;
        }
        else
        {
            Time.timeScale = 1;
            UI.gameObject.SetActive(true);
            PauseScreen.gameObject.SetActive(false);
            isPause = false;
        }
    }

    public void Credits()
    {
        PauseScreen.active = false;
        mainCam.GetComponent<UnityEngine.Video.VideoPlayer>().Play();
    }
}
