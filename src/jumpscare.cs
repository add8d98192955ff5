/*
 * Plays the jumpscare once when the camera is inside the trigger. The scare sound starts, and 0.5
 * s later the forest ambience stops. After 4 s more the guitar plays and the figure dances at a
 * fixed yaw. After another 1.3 s the audio stops and the screen goes black, and 3 s later Part2
 * loads, about 8.8 s in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class jumpscare : MonoBehaviour
{
    public bool triggered;
    public AudioSource scare, guitar, forestAmb;
    public Animator splendyAnim;
    public GameObject splendy, blackscreen;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other) 
    {
        // OnTriggerStay fires on every physics step while inside, and the triggered flag lets the
        // sequence start only once.
        if(other.CompareTag("MainCamera") && !triggered)
        {
            triggered = true;
            scare.Play();
            StartCoroutine(dance());
        }
    }

    IEnumerator dance()
    {
        yield return new WaitForSeconds(0.5f);
        forestAmb.Stop();

        yield return new WaitForSeconds(4f);
        guitar.Play();
        splendyAnim.SetTrigger("dance1");
        splendy.transform.rotation = Quaternion.Euler(0, 291, 0);

        yield return new WaitForSeconds(1.3f);
        guitar.Stop();
        scare.Stop();

        blackscreen.SetActive(true);

        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Part2");
    }
}
