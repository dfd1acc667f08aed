/*
 * Runs the second stage in the same way as the first: an opening dialogue with time frozen, a use
 * button for the nearest door or collectable, and a camera clamped between x bounds set by each
 * door. Reaching either collectable plays its dialogue scene and then hides it. Door 2, or a
 * "doll", starts the closing scene, which loads Stage3. Door 2 does so only once both collectables
 * are hidden. The scenes share one running index into dialogs, so they are meant to play in order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage2_Sript : MonoBehaviour
{
    private float _first = -3461.5f;
    private float _end = -2892f;
    public GameObject chr;
    public GameObject volumeSlider;
    public GameObject useButton;
    public GameObject UI;
    public GameObject camera;
    public List<GameObject> doors;
    public List<GameObject> collectOblects;
    public List<GameObject> dialogs;
    private int dialogCounter = -1;
    private int dialogSceneCounter = 1;
    private int target;
    /// <summary>
    /// Doors first, then collectables, so collectOblects[0] and [1] sit at indices 5 and 6 when
    /// there are five doors.
    /// </summary>
    private List<GameObject> objects;
    private Vector3 camFirstPos;
    private bool dialogsControl;

    public void Start()
    {
        camFirstPos = camera.transform.position;
        camera.transform.position = chr.transform.position;
        volumeSlider.transform.GetComponent<Slider>().value = PlayerPrefs.GetFloat("volume");
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");
        // Stage progress is only raised, so the menu can offer Stage2 from now on.
        if (2 > PlayerPrefs.GetInt("stage"))
        {
            PlayerPrefs.SetInt("stage", 2);
        }
        chr.transform.position = new Vector3(-3533.503f, -1076.765f, 0);
        PlayerPrefs.SetInt("dialogs", 1);
        Time.timeScale = 0;
        UI.SetActive(false);
        dialogsControl = true;
        ShowDialogs(1);
        objects = new List<GameObject>();
        for (int i = 0; i < doors.Count; i++)
        {
            objects.Add(doors[i]);
        }
        objects.AddRange(collectOblects);
    }

    public void Update()
    {
        if (!dialogsControl)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (objects[i].tag == "collect" && Vector3.Distance(objects[i].transform.position, chr.transform.position) < 30f && objects[i].active)
                {
                    switch (i)
                    {
                        // Collectables start at index 5, after the five doors; the second one's
                        // scene waits until the first one's has played, as the dialogs run in order.
                        case 5:
                            Time.timeScale = 0;
                            UI.SetActive(false);
                            dialogsControl = true;
                            ShowDialogs(2);
                            break;
                        case 6 when dialogSceneCounter == 3:
                            Time.timeScale = 0;
                            UI.SetActive(false);
                            dialogsControl = true;
                            ShowDialogs(3);
                            break;
                    }
                }
                // The first object within 30 units becomes the target and ends the scan; unlike
                // the first stage, the button turns on even if that object is inactive.
                if (Vector3.Distance(objects[i].transform.position, chr.transform.position) < 30f)
                {
                    target = i;
                    useButton.active = true;
                    break;
                }
                else
                {
                    useButton.active = false;
                }
            }
        }

        if (Input.GetMouseButtonDown(0) && dialogsControl)
        {
            ShowDialogs(dialogSceneCounter);
        }

        if (Input.GetKeyDown("space") && useButton.active)
        {
            UseAction();
        }
    }

    private void LateUpdate()
    {
        MoveCam();
    }

    public void UseAction()
    {
        if (objects[target].transform.tag == "door")
        {
            // Doors 0 and 1 lead down into rooms with narrower camera bounds; doors 3 and 4 lead
            // back up and restore the starting bounds.
            switch (target)
            {
                case 0:
                    chr.transform.position = new Vector3(-3567, -1296.165f, 0);
                    _first = -3498;
                    _end = -3302f;
                    
                    break;
                case 1:
                    chr.transform.position = new Vector3(-3081, -1296.165f, 0);
                    _first = -3016;
                    _end = -2819f;
                    
                    break;
                case 2:
                    // Opens only when both collectables are inactive, which happens after their
                    // scenes 2 and 3 have ended; until then using this door does nothing.
                    if (!(collectOblects[0].active|| collectOblects[1].active))
                    {
                        Time.timeScale = 0;
                        UI.SetActive(false);
                        dialogsControl = true;
                        ShowDialogs(4);
                    }
                    break;
                case 3:
                    chr.transform.position = new Vector3(-3397, -1076.765f, 0);
                    _first = -3461.5f;
                    _end = -2892;
                    break;
                case 4:
                    chr.transform.position = new Vector3(-3114, -1076.765f, 0);
                    _first = -3461.5f;
                    _end = -2892f;
                    break;
            }
        }
        else if (objects[target].transform.tag == "frame")
        {
            // A "frame" sends the player to a fixed spot with the starting camera bounds.
            chr.transform.position = new Vector3(-2844, -1322.785f, 0);
            _first = -3461.5f;
            _end = -2892f;
        }
        else if (objects[target].transform.tag == "doll")
        {
            // Freezes play and runs scene 4, whose end loads Stage3.
            Time.timeScale = 0;
            UI.SetActive(false);
            dialogsControl = true;
            ShowDialogs(4);
        }
    }

    /// <summary>
    /// Same clamped follow as the first stage: x held between the bounds, y 20 units above the
    /// player, z from the camera's start.
    /// </summary>
    public void MoveCam()
    {
        if (chr.transform.position.x <= _first)
        {
            camera.transform.position = new Vector3(_first, chr.transform.position.y + 20, camFirstPos.z);
        }
        else if (chr.transform.position.x >= _end)
        {

            camera.transform.position = new Vector3(_end, chr.transform.position.y + 20, camFirstPos.z);
        }
        else
        {
            camera.transform.position = new Vector3(chr.transform.position.x, chr.transform.position.y + 20, camFirstPos.z);
        }
    }
    /// <summary>
    /// Hides the current panel, steps the shared index, then shows that panel or ends the scene at
    /// its end value, stepping the index back. Traced: scene 1 shows 0 to 3 and ends at 4; scene 2
    /// shows 4 and ends at 5; scene 3 shows 5 and 6 and ends at 7; scene 4 shows 7, and the click
    /// that reaches 8 loads Stage3.
    /// </summary>
    private void ShowDialogs(int scene)
    {
        if (dialogCounter != -1)
        {
            dialogs[dialogCounter].SetActive(false);
        }
        dialogCounter++;
        switch (scene)
        {
            case 1:
                if (dialogCounter == 4)
                {
                    dialogSceneCounter++;
                    dialogCounter--;
                    dialogsControl = false;
                    UI.SetActive(true);
                    Time.timeScale = 1f;
                }
                else
                {
                    dialogsControl = true;
                    dialogs[dialogCounter].SetActive(true);
                }
                break;
            case 2:
                if (dialogCounter == 5)
                {
                    dialogSceneCounter++;
                    dialogCounter--;
                    dialogsControl = false;
                    UI.SetActive(true);
                    Time.timeScale = 1f;
                    // Hides the first collectable, which is half of what door 2 checks; the scene
                    // counter is now 3, which lets the second collectable start scene 3.
                    objects[5].SetActive(false);
                }
                else
                {
                    dialogsControl = true;
                    dialogs[dialogCounter].SetActive(true);
                }
                break;
            case 3:
                if (dialogCounter == 7)
                {
                    dialogSceneCounter++;
                    dialogCounter--;
                    dialogsControl = false;
                    UI.SetActive(true);
                    Time.timeScale = 1f;
                    objects[6].SetActive(false);
                }
                else
                {
                    dialogsControl = true;
                    dialogs[dialogCounter].SetActive(true);
                }
                break;
            case 4:
                if(dialogCounter == 8)
                {
                    SceneManager.LoadScene("Stage3");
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
