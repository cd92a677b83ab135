/*
 * Shows the puedes object while a collider tagged Player is inside this object's 2D trigger, and
 * hides it again when that collider leaves.
 */
using UnityEngine;

public class CanSleep : MonoBehaviour
{
    [SerializeField] private GameObject puedes;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            puedes.SetActive(true);
        }
    }
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            puedes.SetActive(false);
        }
    }
}
