/*
 * Walks a character left or right at 70 units per second from the D and A keys or the public Move
 * methods, and animates it while a key is held. A press sets the velocity once and records the
 * direction in LR; nothing here changes that velocity until the matching release zeroes it.
 * Animation cycles the walk sprites every 0.1 seconds and mirrors the character by the sign of its
 * x scale.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{
    public GameObject chr;
    private Rigidbody2D physics;
    private SpriteRenderer sr;
    public Sprite[] walkingAnim;
    private int walkingAnimCounter;
    private float walkingAnimTime;
    /// <summary>
    /// Direction of the last key pressed: 0 right, 1 left.
    /// </summary>
    private int LR;
    private bool isPressed;

    private void Start()
    {
        physics = chr.GetComponent<Rigidbody2D>();
        sr = chr.GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        if (isPressed)
        {
            Animation(LR);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            MoveRightDown();
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            MoveRightUp();
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            MoveLeftDown();
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            MoveLeftUp();
        }
    }

    public void Animation(int LR)
    {
        if (LR == 0)
        {
            walkingAnimTime += Time.deltaTime;
            // Frames advance after more than 0.1 s, so at 60 fps about every seventh frame; with
            // four sprites the index runs 0, 1, 2, 3, 0.
            if (walkingAnimTime > .1f)
            {
                sr.sprite = walkingAnim[walkingAnimCounter];
                walkingAnimCounter++;
                if (walkingAnimCounter == walkingAnim.Length)
                {
                    walkingAnimCounter = 0;
                }
                walkingAnimTime = 0;
                // A scale of 6 faces right and -6 on x mirrors the sprite to face left; it is set
                // again at each frame change.
                chr.transform.localScale = new Vector3(6, 6, 1);
            }
        }
        else
        {
            walkingAnimTime += Time.deltaTime;
            if (walkingAnimTime > .1f)
            {
                sr.sprite = walkingAnim[walkingAnimCounter];
                walkingAnimCounter++;
                if (walkingAnimCounter == walkingAnim.Length)
                {
                    walkingAnimCounter = 0;
                }
                walkingAnimTime = 0;
                chr.transform.localScale = new Vector3(-6, 6, 1);
            }
        }
    }

    public void MoveRightDown()
    {
        // Only the horizontal part is replaced, so a fall already under way keeps its vertical
        // speed.
        physics.velocity = new Vector2(70, physics.velocity.y);
        LR = 0;
        isPressed = true;
    }

    public void MoveRightUp()
    {
        // Releasing the key of the way being walked stops all motion, including vertical, and
        // shows the idle frame; releasing the other key, while that one is still held, does not.
        if (LR == 0)
        {
            physics.velocity = new Vector2(0, 0);
            sr.sprite = walkingAnim[0];
            isPressed = false;
        }
    }

    public void MoveLeftDown()
    {
        physics.velocity = new Vector2(-70, physics.velocity.y);
        LR = 1;
        isPressed = true;
    }

    public void MoveLeftUp()
    {
        if (LR == 1)
        {
            physics.velocity = new Vector2(0, 0);
            sr.sprite = walkingAnim[0];
            isPressed = false;
        }
    }
}
