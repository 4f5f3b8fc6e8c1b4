/*
 * Drives a first-person CharacterController. Update caches the four input axes each frame, using
 * Unity Input in the Windows editor and ETCInput elsewhere, and it opens the pause panel.
 * FixedUpdate uses those cached values to yaw the body, pitch the main camera and move with
 * built-up gravity. The h, v, mouseX and mouseY fields are the only link between the two
 * callbacks.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class FPSController : MonoBehaviour
{
    Vector3 move = Vector3.zero;
    public float moveSpeed = 5;
    public float rotateSpeed = 55;
    /// <summary>
    /// Counts up while moving and wraps to 0 once it passes 0.5 seconds.
    /// </summary>
    float t = 0;

    [HideInInspector]
    public bool s;

    CharacterController FPSC;

    float cameraRotateX;

    Vector3 gravity = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        FPSC = gameObject.GetComponent<CharacterController>();
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            // Outside the editor the saved preference replaces the Inspector value, with 12 if
            // none is stored.
            rotateSpeed = PlayerPrefs.GetFloat("RotateSpeed", 12);
        }
    }

    float h;
    float v;
    float mouseX;
    float mouseY;

    // Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            h = Input.GetAxis("Horizontal");
            v = Input.GetAxis("Vertical");
            mouseX = Input.GetAxis("Mouse X");
            mouseY = Input.GetAxis("Mouse Y");
        }
        else
        {
            h = ETCInput.GetAxis("Horizontal");
            v = ETCInput.GetAxis("Vertical");
            mouseX = ETCInput.GetAxis("Mouse X");
            mouseY = ETCInput.GetAxis("Mouse Y");
        }

        if (ETCInput.GetButtonDown("PauseButton"))
        {
            Time.timeScale = 0f;
            GameMenu.ShowPanel("PausePanel");
        }
    }

    void FixedUpdate()
    {
        transform.Rotate(0, mouseX * Time.deltaTime * rotateSpeed, 0);
        cameraRotateX += -mouseY * rotateSpeed * Time.deltaTime;
        // The running pitch is clamped to ±45 degrees, so a total of 50 becomes 45.
        cameraRotateX = Mathf.Clamp(cameraRotateX, -45, 45);

        // Resetting forward each step clears the old pitch, so Rotate applies the whole
        // accumulated angle instead of adding to it.
        Camera.main.transform.forward = transform.forward;
        Camera.main.transform.Rotate(cameraRotateX, 0, 0);

        // Strafe is halved before Normalize. Input (1,0,1) becomes (0.5,0,1) and then unit length,
        // so halving bends the direction but keeps the speed. Zero input stays zero.
        move = new Vector3(h / 2, 0, v);
        if (h != 0 || v != 0)
        {
            t += Time.deltaTime;
            if (t > 0.5f)
            {
                t = 0;
            }
            s = false;
        }
        else
        {
            s = true;
        }

        move.Normalize();
        if (!FPSC.isGrounded)
        {
            // While airborne, gravity grows by a fifth of Physics.gravity per second and is added
            // after normalizing, so falling speed is not limited to 1. It resets on the ground.
            gravity += Physics.gravity * Time.deltaTime / 5;
            move += gravity;
        }
        else
        {
            gravity = Vector3.zero;
        }
        move = transform.TransformDirection(move);

        // Gravity is scaled by moveSpeed along with the input.
        FPSC.Move(move * Time.deltaTime * moveSpeed);
    }
}
