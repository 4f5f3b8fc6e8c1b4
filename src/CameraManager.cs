/*
 * Switches among three camera components on one rig and toggles between a far and a near camera
 * distance. ChangeCamera steps a counter so that exactly one of the three components is enabled at
 * a time. FixCameraDistance flips a flag, and CarScript calls it each time a trailer is attached
 * or removed.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class CameraManager : MonoBehaviour
{
    public RCCCarCamera rccCarCamera;
    public RCCCameraOrbit rccCameraOrbit;
    public SmoothFollow smoothFollowCamera;

    private int c;
    private bool fixCameraDistance = false;
    

    public void ChangeCamera()
    {
        // c starts at 0, so the first call selects smooth follow (1), then orbit (2), then wraps
        // back to the car camera (0).
        c++;
        if (c > 2)
            c = 0;

        if (c == 0)
        {
            rccCarCamera.enabled = true;
            rccCameraOrbit.enabled = false;
            smoothFollowCamera.enabled = false;
        }
        if (c == 1)
        {
            rccCarCamera.enabled = false;
            rccCameraOrbit.enabled = false;
            smoothFollowCamera.enabled = true;
        }

        if (c == 2)
        {
            rccCarCamera.enabled = false;
            rccCameraOrbit.enabled = true;
            smoothFollowCamera.enabled = false;
        }
    }


    public void FixCameraDistance()
    {
        // Odd calls apply the far setting and even calls restore the near one, so the view tracks
        // trailer state only while calls alternate.
        fixCameraDistance = !fixCameraDistance;

        if (fixCameraDistance)
        {
            rccCarCamera.distance = 18;
            rccCarCamera.height = 8.3f;
            rccCarCamera.heightOffset = -2;
            rccCameraOrbit.distance = 18;
        }
        else
        {
            rccCarCamera.distance = 10.27f;
            rccCarCamera.height = 5;
            rccCarCamera.heightOffset = 0;
            rccCameraOrbit.distance = 10.27f;
        }
    }

        
}
