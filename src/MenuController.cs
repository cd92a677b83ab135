/*
 * When Return is pressed, plays this object's AudioSource, shows the transition object and starts
 * a timer. Once the timer reaches 0.81 seconds, the scene named SampleScene loads. Escape quits.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
    public GameObject transition;
    float timer;
    bool timerOn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (timerOn == true)
        {
            timer += Time.deltaTime;
        }
        // The timer only grows after Return is pressed, so the scene cannot load before then.
        if (timer >= 0.81)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");
        }
        if (Input.GetKeyDown("escape"))
        {
            Application.Quit();
        }
        
        if (Input.GetKeyDown(KeyCode.Return))
        {
            this.gameObject.GetComponent<AudioSource>().Play();
            timerOn = true;
            transition.SetActive(true);
        }
    }
}
