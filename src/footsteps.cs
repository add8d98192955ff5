/*
 * Each frame it chooses whether the walk loop, the sprint loop or neither is unpaused. The choice
 * depends on keys and on the movement and sprint flags in playerMovement. Both sources also get a
 * pitch set from the flower count.
 */
using UnityEngine;

public class footsteps : MonoBehaviour
{

    public AudioSource walk, sprint;

    // Start is called before the first frame update
    void Start()
    {
        // This resets the shared flower count at scene start, alongside the resets in flowerGrab
        // and playerMovement.
        flowerGrab.flowersCollected = 0;
    }

    // Update is called once per frame
    void Update()
    {

        if(!playerMovement.movementBlock)
        {
            // With sprint blocked, Shift falls through to plain walking.
            if(Input.GetKey(KeyCode.LeftShift) && !playerMovement.SprintBlock)
            {
                // Shift alone with no direction key plays nothing; the sprint sound needs a
                // movement key too.
                if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
                {
                    walk.Pause();
                    sprint.UnPause();
                }
                else
                {
                    walk.Pause();
                    sprint.Pause();
                }
                
            }
            else if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
            {
                walk.UnPause();
                sprint.Pause();
            }
            else
            {
                walk.Pause();
                sprint.Pause();
            }
        }
        else
        {
            // While movement is blocked, both sounds stay paused whatever keys are held.
            walk.Pause();
            sprint.Pause();
        }


        // Pitch rises with the count: 1 at zero and one flower, 1.03 at two, up to 1.5 at seven,
        // then back to 1 at eight. These values match the music pitch in splendyAI, and a count
        // above eight keeps the last pitch set.
        if(flowerGrab.flowersCollected == 0)
        {
            walk.pitch = 1f;
            sprint.pitch = 1f;
        }

        if(flowerGrab.flowersCollected == 1)
        {
            walk.pitch = 1f;
            sprint.pitch = 1f;
        }

        if(flowerGrab.flowersCollected == 2)
        {
            walk.pitch = 1.03f;
            sprint.pitch = 1.03f;
        }

        if(flowerGrab.flowersCollected == 3)
        {
            walk.pitch = 1.05f;
            sprint.pitch = 1.05f;
        }

        if(flowerGrab.flowersCollected == 4)
        {
            walk.pitch = 1.1f;
            sprint.pitch = 1.1f;
        }

        if(flowerGrab.flowersCollected == 5)
        {
            walk.pitch = 1.2f;
            sprint.pitch = 1.2f;
        }

        if(flowerGrab.flowersCollected == 6)
        {
            walk.pitch = 1.3f;
            sprint.pitch = 1.3f;
        }

        if(flowerGrab.flowersCollected == 7)
        {
            walk.pitch = 1.5f;
            sprint.pitch = 1.5f;
        }

        if(flowerGrab.flowersCollected == 8)
        {
            walk.pitch = 1f;
            sprint.pitch = 1f;
        }
    }
}
