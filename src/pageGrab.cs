/*
 * A page pickup that needs two conditions: the camera inside this trigger and the player inside a
 * canGrab zone. On E or click, it moves to the origin and shows the figure. It also freezes the
 * player, arms the jumpscare trigger and shows page1. Two seconds later it hides page1 and
 * deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pageGrab : MonoBehaviour
{
     public bool interact;
    public AudioSource grab;
    public GameObject splendy, jumpscareTrigger, page1;

    private void Awake() 
    {
        interact = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(interact)
        {
            if(Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
            {
                
                // The object moves to the origin rather than being deactivated, so the hideText
                // coroutine survives until it disables the object itself.
                this.gameObject.transform.position = new Vector3(0, 0, 0);
                splendy.SetActive(true);
                interact = false;
                grab.Play();

                playerMovement.movementBlock = true;

                jumpscareTrigger.SetActive(true);

                page1.SetActive(true);
            

                StartCoroutine(hideText());
            }

            
        }
    }

    private void OnTriggerStay(Collider other) 
    {
        if(other.CompareTag("MainCamera"))
        {
            // This is re-evaluated on every physics step, so leaving the canGrab zone while still
            // inside this trigger withdraws the option.
            if(canGrab.canBeGrabbed)
            {
                interact = true;
            }
            else
            {
                interact = false;
            }
            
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

        page1.SetActive(false);
        // Deactivating the object is the last step; the coroutine ends with it.
        this.gameObject.SetActive(false);
        
    }
}
