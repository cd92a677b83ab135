/*
 * Moves the object named "Main Camera" up or down by 10 units as the player crosses height
 * thresholds near 5 and near 15. Two flags record whether the camera has already been shifted for
 * the lower and the upper boundary.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    [SerializeField] private GameObject Player;
    bool Intercambiate;
    bool Intercambiate2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The up threshold is 5.5 and the down threshold is 4.5. That one-unit gap keeps a player
        // standing right at the border from making the camera jump back and forth every frame.
        if ( !Intercambiate && Player.transform.position.y >= 5.5f)
        {
                GameObject.Find("Main Camera").transform.position += new Vector3(0, 10, 0);
                Intercambiate = true;           
        }
        if (Intercambiate && Player.transform.position.y <= 4.5f )
        {
            GameObject.Find("Main Camera").transform.position -= new Vector3(0, 10, 0);
            Intercambiate = false;
        }
        if (Intercambiate2 && Player.transform.position.y <= 14.5 )
        {
            GameObject.Find("Main Camera").transform.position -= new Vector3(0, 10, 0);
            Intercambiate2 = false;
        }
        if (!Intercambiate2 && Player.transform.position.y >= 15.5f)
        {
            GameObject.Find("Main Camera").transform.position += new Vector3(0, 10, 0);
            Intercambiate2 = true;
        }
    }
}
