using UnityEngine;

public class ShadowScripr : MonoBehaviour
{
    Transform playerTransform;
    Transform myTransform;

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        playerTransform = FindObjectOfType<CarScript>().gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        myTransform.position = playerTransform.position;
        myTransform.rotation = Quaternion.Euler(0, playerTransform.rotation.eulerAngles.y, 0);
    }
}
