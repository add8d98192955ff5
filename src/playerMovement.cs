/*
 * Moves the CharacterController along its right and forward axes from the input axes. The speed is
 * the base speed plus one per flower collected. After moving, it picks the next frame's base speed
 * from Shift, S, SprintBlock and movementBlock. These static flags are shared with the footstep,
 * pickup and ending scripts.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour
{

    public CharacterController controller;

    public float speed, speedCombined;

    public static bool SprintBlock, sprinting, movementBlock;

    // Start is called before the first frame update
    void Start()
    {
        
        movementBlock = false;
        flowerGrab.flowersCollected = 0;
    }

    // Update is called once per frame
    void Update()
    {
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        if(flowerGrab.flowersCollected == 8 || movementBlock)
        {
            // At eight flowers, or while blocked, the per-flower bonus ends: speed 3 walk, 5.5 sprint.
            speedCombined = speed;
        }
        else
        {
            // The speed is the base speed plus one per flower. For example, with three flowers,
            // walking gives 3+3=6 and sprinting gives 5.5+3=8.5.
            speedCombined = speed + flowerGrab.flowersCollected;
        }


        // speedCombined was built from the speed chosen last frame, so a speed change applies one
        // frame late.
        controller.Move(move * speedCombined * Time.deltaTime);


        if(!movementBlock)
        {
            if(Input.GetKey(KeyCode.LeftShift))
            {
                // Shift while holding S keeps walking speed, so backward sprinting never happens.
                if(Input.GetKey(KeyCode.S))
                {
                    speed = 3;
                }
                else if(!SprintBlock)
                {
                    speed = 5.5f;
                }
                else
                {
                    speed = 3;
                }
                
            }
            else
            {
                speed = 3;
            }
        }
        else
        {
            // Zero takes effect from the next frame, because speedCombined above uses the value
            // chosen last frame.
            speed = 0;
        }

        
    }
}
