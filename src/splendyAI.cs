/*
 * Sends the NavMesh agent toward the player's current position every frame, with the dance2
 * animation playing. The flower count sets the animation speed, the music pitch and the agent
 * speed.
 */
using UnityEngine;
using UnityEngine.AI;

public class splendyAI : MonoBehaviour
{
    public Animator splendyAnim;
    public AudioSource music;
    public NavMeshAgent ai;
    public Transform player;
    Vector3 dest;

    // Start is called before the first frame update
    void Start()
    {
        splendyAnim.SetTrigger("dance2");
    }

    // Update is called once per frame
    void Update()
    {
        dest = player.transform.position;

        // The destination is reassigned every frame, so the path follows the player as they move.
        ai.destination = dest;

        
        //splendy grows faster with every flower

        if(flowerGrab.flowersCollected == 1)
        {
            // Counts zero and eight match no branch, so the values last set stay in place, and
            // after eight the seven-flower values persist.
            splendyAnim.speed = 1f;
            music.pitch = 1f;
            ai.speed = 3;
        }

        if(flowerGrab.flowersCollected == 2)
        {
            splendyAnim.speed = 1.5f;
            music.pitch = 1.03f;
            ai.speed = 5;
        }

        if(flowerGrab.flowersCollected == 3)
        {
            splendyAnim.speed = 2f;
            music.pitch = 1.05f;
            ai.speed = 7;
        }

        // With four flowers the agent moves at 9. The player manages 3+4=7 walking or 5.5+4=9.5
        // sprinting, so only sprinting outpaces it.
        if(flowerGrab.flowersCollected == 4)
        {
            splendyAnim.speed = 3f;
            music.pitch = 1.1f;
            ai.speed = 9;
        }

        if(flowerGrab.flowersCollected == 5)
        {
            splendyAnim.speed = 4f;
            music.pitch = 1.2f;
            ai.speed = 12;
        }

        if(flowerGrab.flowersCollected == 6)
        {
            splendyAnim.speed = 6f;
            music.pitch = 1.3f;
            ai.speed = 15;
        }

        if(flowerGrab.flowersCollected == 7)
        {
            splendyAnim.speed = 8f;
            music.pitch = 1.5f;
            // At seven flowers, speed 20 exceeds the player's best of 5.5+7=12.5.
            ai.speed = 20;
        }

        
    }
}
