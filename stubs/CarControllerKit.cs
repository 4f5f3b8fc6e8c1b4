// Stand-in for the car-controller asset kit the game was built with (not the kit itself): the
// controller, cameras and mobile buttons, with only the members the scripts call.
using UnityEngine;

/// <summary>Stands in for the car's physics: the host sets speed; each frame the truck settles on the
/// flat ground, and the HUD, the reverse beep and the air brakes follow the speed.</summary>
public class RCCCarControllerV2 : MonoBehaviour
{
    public float speed;
    public float engineTorque = 2000f;

    bool reversing;
    float lastSpeed;

    void Update()
    {
        Vector3 p = transform.position;
        transform.position = new Vector3(p.x, 0, p.z);
        GameMenu.SetSpeed((int)speed);
        if (speed < 0 != reversing)
        {
            reversing = speed < 0;
            RCCSounds.PlayBeep(reversing);
        }
        if (lastSpeed != 0 && speed == 0)
            RCCSounds.PlayAir();
        lastSpeed = speed;
    }
}

/// <summary>Keeps the camera distance behind and height above the truck, looking at it.</summary>
public class RCCCarCamera : MonoBehaviour
{
    public float distance = 10.27f;
    public float height = 5f;
    public float heightOffset;

    Transform target;

    public void MyStart()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void LateUpdate()
    {
        if (!target) return;
        Vector3 up = new Vector3(0, 1, 0);
        transform.position = target.position - target.forward * distance + up * height;
        transform.rotation = Quaternion.LookRotation(target.position + up * heightOffset - transform.position);
    }
}

public class RCCCameraOrbit : MonoBehaviour
{
    public float distance = 10.27f;
}

/// <summary>The on-screen driving buttons: hides and shows the steering wheel child.</summary>
public class RCCMobileButtons : MonoBehaviour
{
    public GameObject steeringWheel;

    public void HideWheel()
    {
        steeringWheel.SetActive(false);
    }

    public void ShowWheel()
    {
        steeringWheel.SetActive(true);
    }
}
