/*
 * Sets up the main menu: it restores the saved volume to the slider and the music, and it unlocks
 * the levels button once stage 3 is reached. StartStage loads the stage saved as reached, and
 * LevelsButton shows or hides every child of the object named "Levels".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageControl : MonoBehaviour
{
    public GameObject levelsButton;
    public GameObject volumeSlider;
    private GameObject levels;
    private bool levelsButtonCheck;

    private void Start()
    {
        // GetFloat returns 0 for a key never saved, so a first launch, or a volume saved as 0,
        // starts at 0.25.
        if (PlayerPrefs.GetFloat("volume") <= 0)
        {
            PlayerPrefs.SetFloat("volume", .25f);
        }
        volumeSlider.transform.GetComponent<Slider>().value = PlayerPrefs.GetFloat("volume");
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");
        levels = GameObject.Find("Levels");
        if (PlayerPrefs.GetInt("stage") == 3)
        {
            levelsButton.GetComponent<Button>().interactable = true;
        }
    }

    public void StartStage()
    {
        // GetInt returns 0 when no stage is saved, so a new player starts at Stage1; a value
        // outside 0 to 3 loads nothing.
        switch (PlayerPrefs.GetInt("stage"))
        {
            case 0:
                SceneManager.LoadScene("Stage1");
                break;
            case 1:
                SceneManager.LoadScene("Stage1");
                break;
            case 2:
                SceneManager.LoadScene("Stage2");
                break;
            case 3:
                SceneManager.LoadScene("Stage3");
                break;
        }
    }

    public void LevelsButton()
    {
        // Each call flips every child of "Levels" to the same state, whatever each child's state
        // was before.
        if (!levelsButtonCheck)
        {
            for (int i = 0; i < levels.transform.childCount; i++)
            {
                levels.transform.GetChild(i).gameObject.SetActive(true);
            }
            levelsButtonCheck = true;
        }
        else
        {
            for (int i = 0; i < levels.transform.childCount; i++)
            {
                levels.transform.GetChild(i).gameObject.SetActive(false);
            }
            levelsButtonCheck = false;
        }
    }
}
