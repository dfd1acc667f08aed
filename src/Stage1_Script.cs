/*
 * Runs the first stage: an opening dialogue with time frozen, then proximity checks that offer a
 * use button for doors, lockers, stairs, collectables and the exit, all held in one list. A camera
 * follows the player, clamped between two x bounds. Doors teleport the player and swap the camera
 * bounds and the saved "enemy" flag that EnemyControl reads. Lockers hide the player behind a dark
 * overlay, and the exit plays the last dialogue and loads Stage2. Dialogue scenes share one
 * running index into dialogs, so they are meant to play in order 1 to 4.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage1_Script : MonoBehaviour
{
    /// <summary>
    /// Camera x bounds used by MoveCam; doors and stairs replace them with the bounds of the room
    /// the player lands in.
    /// </summary>
    private float _first = -3461.5f;
    private float _end = -2892f;
    public GameObject camera;
    private Vector3 camFirstPos;
    /// <summary>
    /// Scene a mouse click advances; it goes up by one as each scene ends.
    /// </summary>
    private int dialogSceneCounter = 1;
    /// <summary>
    /// Index of the dialogue panel on screen, shared by all scenes; -1 means none has been shown
    /// yet.
    /// </summary>
    private int dialogCounter = -1;
    public GameObject chr;
    public GameObject enemy;
    private float fade;
    public GameObject volumeSlider;
    public GameObject useButton;
    public GameObject blackGround;
    public GameObject UI;
    public List<GameObject> lockers;
    public List<GameObject> doors;
    /// <summary>
    /// Doors, then lockers, then collectables, in inspector order, so the fixed indices used in
    /// Update and ShowDialogs depend on the sizes of those lists.
    /// </summary>
    private List<GameObject> objects;
    public List<GameObject> collectOblects;
    public List<GameObject> dialogs;
    public List<GameObject> sounds;
    private int target;
    private bool inLocker;
    private bool dialogsControl;

    /// <summary>
    /// Arrival points for doors 0 to 3, indexed by door number.
    /// </summary>
    float[] stairsCoordinatsX = { -3472.084f };
    float[] stairsCoordinatsY = { -1256.355f };
    float[] doorsCoordinatsX = { -3578, -3090, -2572, -2126.9f};
    float[] doorsCoordinatsY = { -1577.385f, -1577.385f, -1577.385f, -1577.385f};
    /// <summary>
    /// Entries 0 to 3 are the camera bounds of the rooms behind doors 0 to 3; the last entry holds
    /// the bounds the stage starts with.
    /// </summary>
    List<float> camFirst = new List<float>() { -3742.8f, -3253.4f, -2735.8f, -2205.7f, -3461.5f };
    List<float> camEnd = new List<float>() { -3547.8f, -3056.8f, -2538.4f, -2187.1f, -2892f };

    private void Start()
    {
        camFirstPos = camera.transform.position;
        // The camera is moved again by MoveCam in LateUpdate, so only its starting z is kept.
        camera.transform.position = chr.transform.position;
        // 0 lets the enemy act; doors into side rooms set it to 1 to freeze it.
        PlayerPrefs.SetInt("enemy", 0);
        volumeSlider.transform.GetComponent<Slider>().value = PlayerPrefs.GetFloat("volume");
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");
        chr.transform.position = new Vector3(-3513.3f, -1076.765f, 0);
        PlayerPrefs.SetInt("dialogs", 1);
        // Update still runs with timeScale at 0, so clicks can advance the dialogue while the game
        // is frozen.
        Time.timeScale = 0;
        UI.SetActive(false);
        dialogsControl = true;
        ShowDialogs(1);
        // Stage progress is only raised, never lowered, so replaying this stage keeps a higher
        // saved stage.
        if (1 > PlayerPrefs.GetInt("stage"))
        {
            PlayerPrefs.SetInt("stage", 1);
        }
        objects = new List<GameObject>();
        for (int i = 0; i < doors.Count; i++)
        {
            objects.Add(doors[i]);
        }
        objects.AddRange(lockers);
        objects.AddRange(collectOblects);
    }
    private void Update()
    {
        // No scanning while a dialogue is open, so a collectable cannot start its scene twice.
        if (!dialogsControl)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                // Reaching active collectable 14 or 15 starts dialogue scene 2 or 3; 15 waits until
                // scene 2 has played, as the dialogs run in order.
                if (objects[i].tag == "collect" && Vector3.Distance(objects[i].transform.position, chr.transform.position) < 30f && objects[i].active)
                {
                    switch (i)
                    {
                        case 14:
                            Time.timeScale = 0;
                            UI.SetActive(false);
                            dialogsControl = true;
                            ShowDialogs(2);
                            break;
                        case 15 when dialogSceneCounter == 3:
                            Time.timeScale = 0;
                            UI.SetActive(false);
                            dialogsControl = true;
                            ShowDialogs(3);
                            break;
                    }
                }
                // The first object within 30 units becomes the target and ends the scan; an
                // inactive one in range ends it without turning the button on, and any object out
                // of range turns the button off.
                if (Vector3.Distance(objects[i].transform.position, chr.transform.position) < 30f)
                {
                    target = i;
                    if (objects[i].active)
                    {
                        useButton.active = true;
                    }
                    break;
                }
                else
                {
                    useButton.active = false;
                }
            }
        }

        // Each click shows the next panel of the scene that is running.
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

    /// <summary>
    /// Follows the player, clamped on x and 20 units above on y, with z from the camera's start.
    /// With bounds -3461.5 and -2892, a player at x -3500 leaves the camera at -3461.5.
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

    public void UseAction()
    {
        if (objects[target].transform.tag == "locker")
        {
            // Toggling: entering darkens the overlay to 0.9 alpha and deactivates the player,
            // which also turns off its collider, so the enemy's ray cannot hit it and its contact
            // check needs an active player; using the locker again reverses both.
            if (!inLocker)
            {
                sounds[1].GetComponent<AudioSource>().Play();
                blackGround.transform.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, .9f);
                inLocker = true;
                chr.SetActive(false);
            }
            else
            {
                sounds[1].GetComponent<AudioSource>().Play();
                blackGround.transform.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                inLocker = false;
                chr.SetActive(true);
            }
        }
        else if (objects[target].transform.tag == "door")
        {
            sounds[0].GetComponent<AudioSource>().Play(); 
            // Doors 0 to 3 lead into side rooms and freeze the enemy; doors 4 to 7 lead back to
            // fixed spots in the starting area, restore its bounds and set the enemy free again.
            switch (target)
            {
                case 0:
                    chr.transform.position = new Vector3(doorsCoordinatsX[target], doorsCoordinatsY[target], 0);
                    _first = camFirst[target];
                    _end = camEnd[target];
                    PlayerPrefs.SetInt("enemy", 1);
                    break;
                case 1:
                    chr.transform.position = new Vector3(doorsCoordinatsX[target], doorsCoordinatsY[target], 0);
                    _first = camFirst[target];
                    _end = camEnd[target];
                    PlayerPrefs.SetInt("enemy", 1);
                    break;
                case 2:
                    chr.transform.position = new Vector3(doorsCoordinatsX[target], doorsCoordinatsY[target], 0);
                    _first = camFirst[target];
                    _end = camEnd[target];
                    PlayerPrefs.SetInt("enemy", 1);
                    break;
                case 3:
                    chr.transform.position = new Vector3(doorsCoordinatsX[target], doorsCoordinatsY[target], 0);
                    _first = camFirst[target];
                    _end = camEnd[target];
                    PlayerPrefs.SetInt("enemy", 1);
                    break;
                case 4:
                    chr.transform.position = new Vector3(-3359, -1081.385f, 0);
                    _first = camFirst[camFirst.Count - 1];
                    _end = camEnd[camFirst.Count - 1];
                    PlayerPrefs.SetInt("enemy", 0);
                    break;
                case 5:
                    chr.transform.position = new Vector3(-3203, -1081.385f, 0);
                    _first = camFirst[camFirst.Count - 1];
                    _end = camEnd[camFirst.Count - 1];
                    PlayerPrefs.SetInt("enemy", 0);
                    break;
                case 6:
                    chr.transform.position = new Vector3(-2924, -1081.385f, 0);
                    _first = camFirst[camFirst.Count - 1];
                    _end = camEnd[camFirst.Count - 1];
                    PlayerPrefs.SetInt("enemy", 0);
                    break;
                case 7:
                    chr.transform.position = new Vector3(-3397, -1322.785f, 0);
                    _first = camFirst[camFirst.Count - 1];
                    _end = camEnd[camFirst.Count - 1];
                    PlayerPrefs.SetInt("enemy", 0);
                    break;
            }
        }
        else if (objects[target].transform.tag == "stairs")
        {
            // The stairs send the player to a fixed spot and restore the starting camera bounds.
            chr.transform.position = new Vector3(-2844, -1322.785f, 0);
            _first = camFirst[camFirst.Count - 1];
            _end = camEnd[camFirst.Count - 1];
        }
        else if (objects[target].transform.tag == "exit")
        {
            // Freezes play and runs scene 4, whose end loads the next stage.
            Time.timeScale = 0;
            UI.SetActive(false);
            dialogsControl = true;
            ShowDialogs(4);
        }

    }
    /// <summary>
    /// Hides the current panel, steps the index, then either shows that panel or ends the scene
    /// once the index reaches the scene's end value. On ending, the index is stepped back, so the
    /// next scene starts right after the last panel shown. Traced: scene 1 shows 0 to 3 and ends at
    /// 4; scene 2 shows 4 and ends at 5; scene 3 shows 5 and ends at 6; scene 4 shows 6, and the
    /// click that reaches 7 loads Stage2.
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
                    // Swaps collectable 14 for 16; the scene counter is now 3, which lets
                    // collectable 15 start scene 3.
                    objects[14].SetActive(false);
                    objects[16].SetActive(true);
                }
                else
                {
                    dialogsControl = true;
                    dialogs[dialogCounter].SetActive(true);
                }
                break;
            case 3:
                if (dialogCounter == 6)
                {
                    dialogSceneCounter++;
                    dialogCounter--;
                    dialogsControl = false;
                    UI.SetActive(true);
                    Time.timeScale = 1f;
                    objects[15].SetActive(false);
                    objects[17].SetActive(true);
                }
                else
                {
                    dialogsControl = true;
                    dialogs[dialogCounter].SetActive(true);
                }
                break;
            case 4:
                if(dialogCounter == 7)
                {
                    SceneManager.LoadScene("Stage2");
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
