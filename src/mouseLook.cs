using UnityEngine;

public class mouseLook : MonoBehaviour
{

    private float mouseX, mouseY, xRotation;
    public float mouseSensitivity;
    public Transform player;

    // Start is called before the first frame update
    void Start()
    {
        // Locks the cursor to the screen centre so mouse motion only turns the view.
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        xRotation -= mouseY;
        // Clamped to straight up or down so the view cannot flip over.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        // Yaw turns the player body, so movement direction follows the view.
        player.Rotate(Vector3.up * mouseX);

    }
}
