/*
 * Runs a side-scrolling level with a clamped follow camera, two door teleports and three dialog
 * scenes that pause the game. Start pauses time and opens scene 1, and each mouse click advances
 * ShowDialogs through the shared dialogs list. When a scene passes its last entry, time resumes,
 * the UI returns and Update takes over. While no dialog runs, Update tracks a nearby door for the
 * Space key and starts scene 3 at a fixed point; that scene ends in a black cover, sounds and a
 * timed return to the menu. dialogCounter indexes the list across all scenes, so entries must be
 * ordered scene by scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage3_Script : MonoBehaviour
{
    public GameObject chr;
    public GameObject volumeSlider = null;
    public GameObject useButton = null;
    public GameObject UI = null;
    public GameObject camera;
    public GameObject credits;
    public GameObject blackBg;
    public GameObject body;
    public GameObject ambulance;

    public List<GameObject> doors;
    public List<GameObject> dialogs;

    /// <summary>
    /// The x range the camera may take; UseAction replaces it when a door moves the character into
    /// another area.
    /// </summary>
    float _first = -3467f;
    float _end = -3268f;
    Vector3 camFirstPos;

    /// <summary>
    /// Starting at -1 lets the first ShowDialogs call hide nothing and show entry 0;
    /// dialogSceneCounter is the scene that clicks advance.
    /// </summary>
    int dialogCounter = -1;
    int dialogSceneCounter = 1;

    bool dialogsControl;
    bool finish;

    float time;

    int target;

    private List<GameObject> objects;

    private void Start()
    {
        camFirstPos = camera.transform.position;
        camera.transform.position = chr.transform.position;
        volumeSlider.transform.GetComponent<Slider>().value = PlayerPrefs.GetFloat("volume");
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");

        // Saved stage progress only rises: a saved 5 stays 5, a saved 2 becomes 3.
        if (3 > PlayerPrefs.GetInt("stage"))
        {
            PlayerPrefs.SetInt("stage", 3);
        }

        chr.transform.position = new Vector3(-3531, -903.1652f, 0);
        PlayerPrefs.SetInt("dialogs", 1);
        Time.timeScale = 0;
        UI.SetActive(false);
        dialogsControl = true;
        ShowDialogs(1);

        // Filled after ShowDialogs, but Update reads it only once dialogsControl turns false,
        // which needs later clicks.
        objects = new List<GameObject>();
        for (int i = 0; i < doors.Count; i++)
            objects.Add(doors[i]);
    }

    void Update()
    {
        if (finish)
        {
            // Scene 3 left Time.timeScale at 0, so deltaTime adds nothing and time grows 0.1 per
            // frame: 500 frames, about 8.3 seconds at 60 fps.
            time += Time.deltaTime + 0.1f;
            Debug.Log(time);
            if (time >= 50) // back to start
            {
                SceneManager.LoadScene("Menu");
            }
        }

        if (!dialogsControl)
        {
            // The first door within 30 units is remembered in target for UseAction; the button stays
            // shown only while some door is close.
            for (int i = 0; i < objects.Count; i++)
            {
                if (Vector3.Distance(objects[i].transform.position, chr.transform.position) < 30f)
                {
                    target = i;
                    useButton.active = true;
                    break;
                }
                else
                    useButton.active = false;
            }

            // Coming within 0.5 units of this point pauses the game and starts scene 3.
            if (Vector3.Distance(chr.transform.position, new Vector3(-2691, -903.1652f, 0)) <= 0.5f)
            {
                PlayerPrefs.SetInt("dialogs", 1);
                Time.timeScale = 0;
                UI.SetActive(false);
                dialogsControl = true;
                ShowDialogs(3);
            }
        }

        // Clicks advance the scene in dialogSceneCounter, which goes 1, 2, 3 as scenes end.
        if (Input.GetMouseButtonDown(0) && dialogsControl && !finish)
            ShowDialogs(dialogSceneCounter);

        // useButton.active reflects the last door scan, so Space uses target only while a door was
        // within 30 units.
        if (Input.GetKeyDown(KeyCode.Space) && useButton.active)
            UseAction();

    }

    private void LateUpdate()
    {
        MoveCam();
    }

    /// <summary>
    /// Keeps the camera 20 units above the character with x clamped; with _first -3467, a character
    /// at x -3500 gives camera x -3467.
    /// </summary>
    public void MoveCam()
    {
        if (chr.transform.position.x <= _first)
            camera.transform.position = new Vector3(_first, chr.transform.position.y + 20, camFirstPos.z);
        else if (chr.transform.position.x >= _end)
            camera.transform.position = new Vector3(_end, chr.transform.position.y + 20, camFirstPos.z);
        else
            camera.transform.position = new Vector3(chr.transform.position.x, chr.transform.position.y + 20, camFirstPos.z);
    }

    public void UseAction()
    {
        // Index 0 moves the character down and opens scene 2; index 1 moves it along the same
        // floor with new bounds and no dialog.
        if (objects[target].transform.tag == "door")
        {
            switch (target)
            {
                case 0:
                    chr.transform.position = new Vector3(-3447, -1076.765f, 0);
                    _first = -3463;
                    _end = -2886;
                    PlayerPrefs.SetInt("dialogs", 1);
                    Time.timeScale = 0;
                    UI.SetActive(false);
                    dialogsControl = true;
                    ShowDialogs(2);
                    break;
                case 1:
                    chr.transform.position = new Vector3(-2996, -903.1652f, 0);
                    _first = -2935;
                    _end = -2737;
                    break;
            }
        }
    }

    void ShowDialogs(int scene)
    {
        if (dialogCounter != -1)
            dialogs[dialogCounter].SetActive(false);

        // The counter rises before the scene check and steps back on the end value, so the next
        // scene starts with the following entry. Scene 1 shows entries 0 and 1, scene 2 shows 2
        // and 3, and scene 3 shows 4 and 5 and finishes on 6.
        dialogCounter++;

        switch (scene)
        {
            case 1:
                if (dialogCounter == 2)
                {
                    dialogSceneCounter++;
                    dialogCounter--;
                    dialogsControl = false;
                    UI.SetActive(true);
                    Time.timeScale = 1;
                }
                else
                {
                    dialogsControl = true;
                    dialogs[dialogCounter].SetActive(true);
                }
                break;
            case 2:
                if (dialogCounter == 4)
                {
                    dialogSceneCounter++;
                    dialogCounter--;
                    dialogsControl = false;
                    UI.SetActive(true);
                    Time.timeScale = 1;
                }
                else
                {
                    dialogsControl = true;
                    dialogs[dialogCounter].SetActive(true);
                }
                break;
            case 3:
                // Scene 3 leaves dialogsControl true; once finish is set, Update takes no more
                // clicks.
                if (dialogCounter == 6)
                {
                    // Sorting order 999 draws the black background above sprites with lower
                    // orders.
                    blackBg.GetComponent<SpriteRenderer>().sortingOrder = 999;
                    camera.GetComponent<AudioSource>().Stop();
                    body.GetComponent<AudioSource>().Play();
                    ambulance.GetComponent<AudioSource>().Play();
                    finish = true;

                }
                else
                {
                    dialogsControl = true;
                    dialogs[dialogCounter].SetActive(true);
                }
                break;
        }
    }
}
