/*
 * When the player enters this trigger, the ending sequence runs. It stops the nature sound, shows
 * the dancing figure and freezes the player. After 1.3 seconds it shows the black screen and stops
 * the music, and one second later it loads Part2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class caught : MonoBehaviour
{

    public GameObject blackscreen, splendy;
    public Animator splendyAnim;
    public AudioSource nature, music;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.CompareTag("Player"))
        {
            StartCoroutine(end());
        }
    }

    IEnumerator end()
    {
        nature.Stop();

        splendy.SetActive(true);
        splendyAnim.SetTrigger("dance1");

        // The shared static flag stops playerMovement and pauses both footstep sources.
        playerMovement.movementBlock = true;

        yield return new WaitForSeconds(1.3f);
        blackscreen.SetActive(true);

        music.Stop();

        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Part2");


    }
}
