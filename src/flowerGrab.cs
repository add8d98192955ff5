/*
 * Collects flowers. When the camera is inside this flower's trigger and E or left mouse is
 * pressed, the flower leaves play and the shared static count goes up. A sound plays and a
 * confirmation shows for two seconds. Every frame, every flower writes the count to the label and
 * shows or hides the pursuer by count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class flowerGrab : MonoBehaviour
{

    public bool interact;
    public static int flowersCollected;
    public AudioSource grab;
    public TMP_Text collectedFlowers;

    public GameObject splendy, collectedText;
    

    private void Awake() 
    {
        interact = false;
        // Each flower resets the shared count in Awake, which runs at scene load before any
        // Update.
        flowersCollected = 0;
    }

    // Update is called once per frame
    void Update()
    {
        collectedFlowers.text = flowersCollected + "/8 Flowersss!!!";

        if(interact)
        {
            if(Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
            {
                // Moving the flower far away instead of deactivating it keeps this component
                // alive, so hideText and the count checks keep running.
                this.gameObject.transform.position = new Vector3(9999, 9999, 9999);
                interact = false;
                flowersCollected += 1;
                grab.Play();

                collectedText.SetActive(true);
            

                StartCoroutine(hideText());
            }

            
        }

        // The first pickup reveals the pursuer, and the eighth hides it again.
        if(flowersCollected == 1)
        {
            splendy.SetActive(true);
        }

        if(flowersCollected == 8)
        {
            splendy.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.CompareTag("MainCamera"))
        {
            interact = true;
        }
    }

    private void OnTriggerExit(Collider other) 
    {
        if(other.CompareTag("MainCamera"))
        {
            interact = false;
        }
    }

    IEnumerator hideText()
    {
        yield return new WaitForSeconds(2f);

        collectedText.SetActive(false);
        
    }

}
