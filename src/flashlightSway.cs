/*
 * Tilts this object against raw mouse motion each frame, scaled by swayMultiplier. Its local
 * rotation eases toward that tilt, so it settles back once the mouse stops.
 */
using UnityEngine;

public class flashlightSway : MonoBehaviour
{

    [SerializeField]
    private float swayMultiplier;
    [SerializeField]
    private float smooth;

    // Update is called once per frame
    void Update()
    {
        
        float mouseX = Input.GetAxisRaw("Mouse X") * swayMultiplier;
        float mouseY = Input.GetAxisRaw("Mouse Y") * swayMultiplier;

        Quaternion rotationX = Quaternion.AngleAxis(-mouseY, Vector3.left);
        Quaternion rotationY = Quaternion.AngleAxis(mouseX, Vector3.down);
        Quaternion targetRotation = rotationX * rotationY;
        // Slerp clamps its factor to 0..1, so a large smooth or a long frame snaps straight to the
        // target.
        transform.localRotation = Quaternion.Slerp(transform.localRotation, targetRotation, smooth * Time.deltaTime);
    }
}
