/*
 * Drives the player character each frame. It reads axis input to move its Rigidbody2D, sets the
 * Animator's LookUp, Move and MoveUp flags from the arrow keys, clamps its position to the play
 * area, plays a sound while X is held, and quits on Escape. The Up flag carries the last vertical
 * facing between frames, so idle and sideways poses can keep looking up after the up key is
 * released.
 */
using UnityEngine;

public class CirnoController : MonoBehaviour
{
    [SerializeField] private Rigidbody2D PlayerRigid;
    [SerializeField] public float PlayerSpeed;
    [SerializeField] private Animator CirnoAnimation;
    [SerializeField] private AudioSource Death;
    /// <summary>
    /// Up stays true after the up key is released and only turns false when down is pressed, so it
    /// records the last vertical facing.
    /// </summary>
    bool Up;
    void Start()
    {
        
    }

    void Update()
    {
       if (Input.GetKeyDown("escape"))
       {
            Application.Quit();
       }
        Movement();
        Animations();
        MapLimit();
        PressX();
    }
    /// <summary>
    /// The movement step uses deltaTime, as it runs in Update, so the distance covered per second
    /// does not change with frame rate. normalized keeps diagonal movement at the same speed as
    /// straight movement.
    /// </summary>
    void Movement()
    {
        float moveHorizontal = Input.GetAxisRaw("Horizontal");
        float moveVertical = Input.GetAxisRaw("Vertical");

        Vector2 direction = new Vector2(moveHorizontal, moveVertical).normalized;
        PlayerRigid.MovePosition(PlayerRigid.position + direction * Time.deltaTime * PlayerSpeed);
    }
    void Animations()
    {
        // With no arrow key held, these two blocks choose the idle pose from Up: facing down when
        // Up is false, or looking up when Up is true.
        if(!Input.GetKey("up") && !Input.GetKey("down") && !Input.GetKey("left") && !Input.GetKey("right") && Up == false)
        {
            CirnoAnimation.SetBool("LookUp", false);
            CirnoAnimation.SetBool("Move", false);
            CirnoAnimation.SetBool("MoveUp",false);
        }
        if (!Input.GetKey("up") && !Input.GetKey("down") && !Input.GetKey("left") && !Input.GetKey("right") && Up == true)
        {
            CirnoAnimation.SetBool("LookUp", true);
            CirnoAnimation.SetBool("Move", false);
            CirnoAnimation.SetBool("MoveUp", false);
        }

        // Later blocks overwrite earlier ones within the same frame. If up and down are both held,
        // the down block wins and Up ends false; if left or right is also held, the sideways block
        // then sets Move.
        if (Input.GetKey("up"))
        {
            CirnoAnimation.SetBool("LookUp", true);
            CirnoAnimation.SetBool("Move", false);
            CirnoAnimation.SetBool("MoveUp", true);
            Up = true;
        }
        if (Input.GetKey("down"))
        {
            CirnoAnimation.SetBool("LookUp",false);
            CirnoAnimation.SetBool("Move", true);
            CirnoAnimation.SetBool("MoveUp", false);
            Up = false;
        }
        if (Input.GetKey("left") || Input.GetKey("right"))
        {
            if(Up == false)
            {
                CirnoAnimation.SetBool("LookUp", false);
                CirnoAnimation.SetBool("Move", true);
                CirnoAnimation.SetBool("MoveUp", false);
            }
            if (Up == true)
            {
                CirnoAnimation.SetBool("Move", false);
                CirnoAnimation.SetBool("MoveUp", true);
            }
        }
    }
    void PressX()
    {
        if(Input.GetKey("x"))
        {
            Death.Play();
        }
    }
    /// <summary>
    /// Clamps x to the range -8.6 to 8.6 and keeps y at or above -4.43. There is no upper y limit,
    /// so the player can climb toward the heights where CameraMove shifts the camera.
    /// </summary>
    void MapLimit()
    {
        if (this.transform.position.x <= -8.6f)
        {
            this.transform.position = new Vector2(-8.6f, transform.position.y);
        }
        else if (this.transform.position.x >= 8.6f)
        {
            this.transform.position = new Vector2(8.6f, transform.position.y);

        }
        if (this.transform.position.y <= -4.43)
        {
            this.transform.position = new Vector2(transform.position.x, -4.43f);
        }
    }
}
