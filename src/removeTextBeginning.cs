using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class removeTextBeginning : MonoBehaviour
{

    public GameObject text;
    // Start is called before the first frame update
    void Start()
    {
        // Caps the frame rate at 60 for this scene.
        Application.targetFrameRate = 60;
        StartCoroutine(Remove());
        // Sprinting is disabled for this first part; removeTextBeginning2 enables it.
        playerMovement.SprintBlock = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Remove()
    {
        yield return new WaitForSeconds(3f);

        text.SetActive(false);
    }
}
