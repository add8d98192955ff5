/*
 * Starts the second part. It caps the frame rate at 60, hides the intro text after 3 s and allows
 * sprinting. Once eight flowers are collected, the ending runs once: the nature sound stops, and 4
 * s later the figure appears dancing and the player freezes. After 1.3 s the screen goes black,
 * and 1 s later End loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class removeTextBeginning2 : MonoBehaviour
{

    public GameObject text, blackscreen, splendy;
    public Animator splendyAnim;
    public AudioSource nature;
    /// <summary>
    /// This flag stops Update from restarting end on every frame the count stays at eight.
    /// </summary>
    private bool ending;
    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        StartCoroutine(Remove());
        // This clears the sprint block set by removeTextBeginning, because the static flag carries
        // over between scenes.
        playerMovement.SprintBlock = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(flowerGrab.flowersCollected == 8 && !ending)
        {
            ending = true;
            StartCoroutine(end());
        }
    }

    IEnumerator Remove()
    {
        yield return new WaitForSeconds(3f);

        text.SetActive(false);
    }


    IEnumerator end()
    {
        nature.Stop();

        yield return new WaitForSeconds(4f);
        splendy.SetActive(true);
        splendyAnim.SetTrigger("dance1");

        playerMovement.movementBlock = true;

        yield return new WaitForSeconds(1.3f);
        blackscreen.SetActive(true);
    
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("End");


    }
}
