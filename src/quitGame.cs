/*
 * Quits when Escape is held for a second. The first press also shows a hint for two seconds. Time
 * held is summed while the key is down and reset on release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class quitGame : MonoBehaviour
{

    public GameObject text;
    public float escapeTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This checks whether the hint is already showing so a second hide coroutine is not
        // started while it is visible.
        if(Input.GetKeyDown(KeyCode.Escape) && text.active == false)
        {
            text.SetActive(true);
            StartCoroutine(hideText());
        }

        if(Input.GetKey(KeyCode.Escape))
        {
            escapeTime += Time.deltaTime;
        }

        if(Input.GetKeyUp(KeyCode.Escape))
        {
            escapeTime = 0;
        }

        // At 60 fps, about 60 held frames add up to one second.
        if(escapeTime >= 1f)
        {
            Application.Quit();
        }
    }

    IEnumerator hideText()
    {
        yield return new WaitForSeconds(2f);

        text.SetActive(false);
        
    }
}
