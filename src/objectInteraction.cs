/*
 * While the camera is inside this trigger, the label reads "Object". Pressing E then deactivates
 * obj and clears the label, and leaving the trigger also clears it.
 */
using UnityEngine;
using TMPro;

public class objectInteraction : MonoBehaviour
{

    public bool interact;
    public TMP_Text itemText;
    public GameObject obj;

    private void Awake() 
    {
        interact = false;
        // This clears the label at load so no text shows before the first trigger entry.
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if(interact)
        {
            if(Input.GetKeyDown(KeyCode.E))
            {
                obj.SetActive(false);
                interact = false;
                itemText.text = "";
            }
        }
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.CompareTag("MainCamera"))
        {
            interact = true;
            itemText.text = "Object";
        }
    }

    private void OnTriggerExit(Collider other) 
    {
        if(other.CompareTag("MainCamera"))
        {
            interact = false;
            itemText.text = "";
        }
    }
}
