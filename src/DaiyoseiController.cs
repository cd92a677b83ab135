/*
 * Runs a button-mashing minigame while the player stands in this object's trigger: each Z press
 * freezes player movement, counts a click and restarts a two-second countdown. As the count passes
 * 10, 25 and 40, the main camera zooms in and steps down. If the countdown runs out, TimeBack
 * undoes those steps and resets the count. Reaching 55 clicks hands control to Interact, which
 * restores movement and, two seconds later, drops the anvil and removes this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DaiyoseiController : MonoBehaviour
{
    [SerializeField] private GameObject Instruction;
    [SerializeField] private GameObject Anvil;
    [SerializeField] private GameObject Frog;
    [SerializeField] private GameObject FrogCube;
    [SerializeField] private GameObject camera;
    [SerializeField] private GameObject player;
    [SerializeField] private GameObject z;
    [SerializeField] private GameObject pared;
    [SerializeField] private GameObject pared2;
    [SerializeField] private AudioSource Fall;
    [SerializeField] private AudioSource One;
    [SerializeField] private AudioSource Two;
    [SerializeField] private AudioSource Sound;
    [SerializeField] private AudioSource lose;

    private bool Talk;
    /// <summary>
    /// Clicks is a float, but it only changes by whole steps, so the thresholds below work as
    /// integer ranges.
    /// </summary>
    private float Clicks = 0;
    private float timer = 0;
    private bool PressZ;
    private bool start;
    private GameObject speed;
    /// <summary>
    /// Seconds left before a pause in pressing counts as a loss. Each Z press sets it back to 2.
    /// </summary>
    private float Noclick = 2;
    /// <summary>
    /// change flips at each zoom stage so that the stage's sound and camera step run once, on the
    /// stage's first frame.
    /// </summary>
    private bool change = true;
    private bool anvil;
    private bool sound = true;
    private bool OnTrigger;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Clicks >= 1 )
        {
            Instruction.SetActive(false);
        }  
        // The instruction shows only while the player is inside the trigger and no clicks are
        // counted, so TimeBack's reset to zero brings it back.
        if (Clicks <= 0 && OnTrigger == true)
        {
            Instruction.SetActive(true);
        } 
        if (Talk == true)
        {
            Minigame();
        }

        if (PressZ == true)
        {
            z.SetActive(true);
        }
        if (anvil == true)
        {
            Interact();
        }
    }
    void Minigame()
    {
        if (start == true)
        {
            TimeBack();
        }
        if (Input.GetKeyDown("z"))
        {
            player.GetComponent<CirnoController>().enabled = false;
            start = true;
            Noclick = 2;
            if (sound == true)
            {
                Sound.Play();
            }
            PressZ = true;
            Clicks++;
        }
                
                // For example, the 10th press enters the 10–24 band and sets the size to 4. With
                // change true, it plays One, lowers the camera 0.5 and flips change, so later
                // presses in the band skip that step.
                if (Clicks >= 10)
                {
                    if (Clicks <= 24)
                    {
                        Camera.main.orthographicSize = 4;

                        if (change == true)
                        {
                            One.Play();
                            camera.transform.position -= new Vector3(0, 0.5f, 0);
                            change = false;
                        }
                    }     
                    else if (Clicks <= 39)
                    {
                        Camera.main.orthographicSize = 3;

                        if (change == false)
                        {
                            One.Play();
                            camera.transform.position -= new Vector3(0, 0.5f, 0);
                            change = true;
                        }
                    }  
                    else if (Clicks <= 54)
                    {
                        Camera.main.orthographicSize = 2;

                        if (change == true)
                        {
                            One.Play();
                            camera.transform.position -= new Vector3(0, 0.5f, 0);
                            change = false;
                        }
                    } 
                    else if (Clicks <= 100)
                    {
                        Camera.main.orthographicSize = 5;
                        anvil = true;
                        start = false;

                        if (change == false)
                        {
                        // Once sound is cleared, later Z presses play no sound, because nothing
                        // shown sets it back.
                        sound = false;
                        Two.Play();
                        camera.transform.position += new Vector3(0, 1.5f, 0);
                        change = true;
                        }
                    }  
                }
    }
    /// <summary>
    /// Runs every frame once anvil is set, repeating the same setup each frame. When the two-second
    /// timer ends, the component destroys itself, so none of this runs again.
    /// </summary>
    void Interact()
    {
        timer += Time.deltaTime;
        PressZ = false;
        z.SetActive(false);
        FrogCube.SetActive(true);
        Frog.SetActive(false);
        player.GetComponent<CirnoController>().enabled = true;
        pared2.SetActive(true);

        if (timer >= 2)
        {
            Destroy(pared);
            Anvil.SetActive(true);
            Talk = false;
            Fall.Play();
            Destroy(this.gameObject.GetComponent<DaiyoseiController>());
        }
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            Talk = true;
            OnTrigger = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            Talk = false;
            Instruction.SetActive(false);
            OnTrigger = false;
        }
    }
    void TimeBack()
    {
        Noclick -= Time.deltaTime;
        if (Noclick <= 0)
        {
            Camera.main.orthographicSize = 5;
            // The camera rise matches the drops taken so far: 0 below 10 clicks, 0.5 for 10–24, 1
            // for 25–39 and 1.5 above that.
            if (Clicks <= 9)
            {
                Clicks = 0;
                camera.transform.position += new Vector3(0,0,0);
            }
            else if (Clicks <= 24)
            {
                Clicks = 0;
                camera.transform.position += new Vector3(0, 0.5f, 0);
                change = true;

            }
            else if (Clicks <= 39)
            {
                Clicks = 0;
                camera.transform.position += new Vector3(0, 1, 0);
                change = true;
            }  
            else if (Clicks <= 100)
            {
                Clicks = 0;
                camera.transform.position += new Vector3(0, 1.5f, 0);
                change = true;
            }
            PressZ = false;
            z.SetActive(false);
            lose.Play();
            start = false;
            player.GetComponent<CirnoController>().enabled = true;
            Noclick = 2;
        }
    }         
}
