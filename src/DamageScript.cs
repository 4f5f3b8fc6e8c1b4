/*
 * Charges money for collisions at speed and, on trailers, adds cargo damage to the current
 * mission. The script sits on the truck (tagged Player) and on trailers. A hit from any object not
 * tagged NoDamage, at a truck speed above 3, on a collider not tagged Wheel, starts a coroutine
 * that charges once and then blocks further charges for 0.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class DamageScript : MonoBehaviour
{
    private int speed;
    private bool startPlayerDamage, startTrailerDamage;


    public void OnCollisionEnter(Collision collision)
    {
        if (!(collision.gameObject.tag == "NoDamage"))

        {
            // Speed comes from the truck controller and is truncated to int, even when this script
            // is on a trailer.
            speed = (int)FindObjectOfType<RCCCarControllerV2>().speed;
        if (speed > 3)
        {
            if (gameObject.tag == "Player")
            {
                foreach (ContactPoint contact in collision.contacts)
                {
                    // The flag is set before the coroutine's first yield, so several contacts in
                    // one hit start only one charge.
                    if (contact.thisCollider.tag != "Wheel")
                        if (!startPlayerDamage)
                            StartCoroutine("StartPlayerDamage");
                }
            }
            else
            {
                foreach (ContactPoint contact in collision.contacts)
                {
                    if (contact.thisCollider.tag != "Wheel")
                        if (!startTrailerDamage)
                            StartCoroutine("StartTrailerDamage");
                }
            }
        }
        }


    }

    IEnumerator StartPlayerDamage()
    {
        startPlayerDamage = true;
        // Example: speed 40 and damagePerKM 2.5 deduct 100.
        MyGameManager.AddMoney(-(int)(speed * MyGameManager.myGameManager.damagePerKM));
        yield return new WaitForSeconds(0.5f);
        startPlayerDamage = false;
    
    }

    IEnumerator StartTrailerDamage()
    {
        startTrailerDamage = true;
        MyGameManager.AddMoney(-(int)(speed * MyGameManager.myGameManager.damagePerKM));
        MissionScript.currentMission.AddDamage((int)(speed * MyGameManager.myGameManager.damageTrailerPerKM));
        yield return new WaitForSeconds(0.5f);
        startTrailerDamage = false;

    }
}
