/*
 * Ends the game. While the player is inside this trigger, holding Z moves the player to a fixed
 * spot, clears its animation flags, and removes the cansleep object and the player's
 * CirnoController. It then starts a timed sequence that turns on the vignette, eyes, rain, trash
 * objects and two credits screens at set seconds, and quits at 26.5 seconds.
 */
using UnityEngine;

public class Sleep : MonoBehaviour
{
    [SerializeField] private GameObject Player;
    [SerializeField] GameObject[] eyes;
    [SerializeField] GameObject vignette;
    [SerializeField] GameObject[] trash;
    [SerializeField] GameObject rain;
    [SerializeField] GameObject credits;
    [SerializeField] GameObject credits2;
    [SerializeField] GameObject cansleep;
    bool sleepOn;
    bool cinematic;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        // cinematic is only checked inside this block, so the timer only advances on frames where
        // sleepOn is true.
        if (sleepOn == true)
        {
            // sleep is called every frame while the player is inside the trigger, so holding Z
            // keeps putting the player back at the same position.
            sleep();
            if (cinematic == true)
            {
                timer += Time.deltaTime;
                // Each check uses >=, so once a time is reached its objects are set active again
                // on every later frame; nothing here turns them off.
                if (timer >= 3 )
                {
                    vignette.SetActive(true);
                    eyes[0].SetActive(true);
                
                }
                if (timer >= 7 )
                {
                    rain.SetActive(true);
                }
                if (timer >= 10)
                {
                    eyes[1].SetActive(true);
                }
                // trash needs at least 16 entries. Entries 10 and 11 appear at 19 seconds, after
                // entries 12 to 15.
                if (timer >= 15 )
                {
                    trash[0].SetActive(true);
                    trash[1].SetActive(true);
                    trash[2].SetActive(true);
                    trash[3].SetActive(true);
                    trash[4].SetActive(true);
                    trash[5].SetActive(true);
                    trash[6].SetActive(true);
                    trash[7].SetActive(true);
                    trash[8].SetActive(true);
                    trash[9].SetActive(true);

                }
                if (timer >= 17 )
                {
                    trash[12].SetActive(true);
                    trash[13].SetActive(true);
                    trash[14].SetActive(true);
                    trash[15].SetActive(true);
                }
                if (timer >= 19 )
                {
                    trash[10].SetActive(true);
                    trash[11].SetActive(true);
                }
                if (timer >= 22 )
                {
                    credits.SetActive(true);
                }
                if (timer >= 24.1f)
                {
                    credits2.SetActive(true);
                }
                if (timer >= 26.5f)
                {
                    // Application.Quit does nothing in the Unity editor; in a built game it closes
                    // the application.
                    Application.Quit();
                }


            }
        }
    }
    void sleep()
    {
        if (Input.GetKey("z"))
        {
            cinematic = true;
            Player.transform.position = new Vector3(-0.0006351553f, 20.25f, 0);
            Player.GetComponent<Animator>().SetBool("LookUp", false);
            Player.GetComponent<Animator>().SetBool("Move", false);
            Player.GetComponent<Animator>().SetBool("MoveUp", false);
            Destroy(cansleep);
            Destroy(Player.GetComponent<CirnoController>());

        }
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            sleepOn = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            sleepOn = false;
        }
    }
}
