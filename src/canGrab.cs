using UnityEngine;

public class canGrab : MonoBehaviour
{

    /// <summary>
    /// Static, so every instance shares one flag; pageGrab reads it to decide whether the page can
    /// be picked up.
    /// </summary>
    public static bool canBeGrabbed;
    // Start is called before the first frame update
    void Start()
    {
        canBeGrabbed = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other) 
    {
        if(other.CompareTag("Player"))
        {
            // Set every physics step while the player stays inside, not only on entry.
            canBeGrabbed = true;
        }
    }

    private void OnTriggerExit(Collider other) 
    {
        if(other.CompareTag("Player"))
        {
            canBeGrabbed = false;
        }
    }
}
