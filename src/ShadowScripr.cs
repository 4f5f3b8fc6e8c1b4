using UnityEngine;

public class ShadowScripr : MonoBehaviour
{
    Transform pTranfsorm;
    Transform myTranfsorm;

    // Use this for initialization
    void Start()
    {
        myTranfsorm = transform;
        pTranfsorm = FindObjectOfType<CarScript>().gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        myTranfsorm.position = pTranfsorm.position;
        myTranfsorm.rotation = Quaternion.Euler(0, pTranfsorm.rotation.eulerAngles.y, 0);
    }
}
