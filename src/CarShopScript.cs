/*
 * Pauses the game and opens the shop panel when an object tagged Connector enters this trigger,
 * but only once 2.5 seconds have passed since enabling.
 */
using UnityEngine;

public class CarShopScript : MonoBehaviour {

    private bool active;


	// Use this for initialization
	public void OnEnable () {
        Invoke("EnableShop", 2.5f);

    }

    void EnableShop()
    {
        active = true;
    }
	
	public void OnTriggerEnter (Collider other) {
        if (other.tag == "Connector" && active)
        {
            GameMenu.PauseGame(true);
            GameMenu.ShowPanel("CarShopPanel");
        }
	}
}
