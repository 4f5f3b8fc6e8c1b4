/*
 * Spins its object about Y at 100 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour
{

    Transform gameobjectTransform;

    void Start()
    {
        gameobjectTransform = transform;
    }

    void Update()
    {
        gameobjectTransform.Rotate(0, 100 * Time.deltaTime, 0);
    }
}
