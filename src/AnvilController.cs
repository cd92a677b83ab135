/*
 * Each frame, once this object's y position is at or below 10.6, it squashes the daiyousei
 * object's scale. The first time only, it also plays the death sound, swaps one song for another,
 * emits five particles and hides pared2.
 */
using UnityEngine;

public class AnvilController : MonoBehaviour
{
    [SerializeField] GameObject daiyousei;
    [SerializeField] AudioSource Death;
    [SerializeField] AudioSource Song;
    [SerializeField] AudioSource Song2;
    [SerializeField] ParticleSystem AnvilTexture;
    [SerializeField] GameObject pared;
    [SerializeField] GameObject pared2;
    bool playOn = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        if (this.transform.position.y <= 10.6f)
        {
            daiyousei.transform.localScale = new Vector2(1, 0.6f);

            // playOn limits the sound, particle and wall changes to the first frame the height
            // check passes. The scale on the line above is set again on every low frame.
            if (playOn == true)
            {
                Death.Play();
                Song.Stop();
                Song2.Play();
                AnvilTexture.Emit(5);
                playOn = false;
                pared2.SetActive(false);

            }
        }
    }
}
