/*
 * Each time the trailer is enabled, it replaces its cargo with a new instance of the prefab at the
 * shared static index c. CreateCargo rerolls c, so the cargo changes on the next enable.
 */
using UnityEngine;

public class PricepTrailerScript : MonoBehaviour
{
    GameObject cargo;
    public static int c = 0;
    public void OnEnable()
    {
        if(cargo)
        Destroy(cargo);
        cargo = Instantiate(MyGameManager.myGameManager.cargoObjects[c]);
        cargo.transform.parent = gameObject.transform;
        // "Trailer3" places its cargo at a fixed offset; other trailers use their origin.
        if(gameObject.name == "Trailer3")
        {
            cargo.transform.localPosition = new Vector3(0, 1.12f, 5.42f);
        }
        else
        {
            cargo.transform.localPosition = Vector3.zero;
        }
        cargo.transform.localScale = new Vector3(1, 1, 1);
        cargo.transform.localRotation = Quaternion.identity;
    }

    public static void CreateCargo()
    {
        c = Random.Range(0, MyGameManager.myGameManager.cargoObjects.Count);
    }
}
