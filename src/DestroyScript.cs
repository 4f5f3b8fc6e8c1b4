/*
 * Destroys its own object as soon as it is enabled.
 */
using UnityEngine;

public class DestroyScript : MonoBehaviour {

    void OnEnable()
    {
        Destroy(gameObject);
    }
}
