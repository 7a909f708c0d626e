/*
 * Reacts to the player car's physics contacts and reports the outcome through GamePlayController's
 * static flags. Hitting anything not tagged GameEnvironment or GameWinCollider counts as a crash:
 * it vibrates the device when the Vibration setting is 0, starts the flash on the struck object
 * once, and sets IsLose. Entering a GameWinCollider trigger sets isWin. GamePlayController.Update
 * polls these flags to show the matching panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionController : MonoBehaviour {
    /// <summary>
    /// Latches after the first crash so that later hits don't start overlapping flashes. Later hits
    /// still replace Object_which_hit, and the running flash reads that field at each step.
    /// </summary>
    bool flashStarted = false;
    GameObject Object_which_hit=null;
    private void OnCollisionEnter(Collision collision)
    {
        
        if(collision.gameObject.tag != "GameEnvironment" && collision.gameObject.tag != "GameWinCollider")
        {
            Object_which_hit = collision.gameObject;

            // PlayerPrefs.GetInt returns 0 for a key that was never saved, so vibration is on by
            // default.
            if(PlayerPrefs.GetInt("Vibration") == 0)
            {
                Handheld.Vibrate();
            }
            if(!flashStarted)
            {
                StartCoroutine(CarHitCroutine());
                flashStarted = true;
            }
            GamePlayController.IsLose = true;

        }
       
        

    }
    private void OnTriggerEnter(Collider coll)
    {
        if(coll.gameObject.tag == "GameWinCollider")
        {
            GamePlayController.isWin = true;
        }
    }
    /// <summary>
    /// Alternates the hit object red and white eight times, 0.35 s apart in real time (the lose panel
    /// all but stops scaled time), ending on white.
    /// </summary>
    IEnumerator CarHitCroutine()
    {
        yield return new WaitForSeconds(0f);
        Object_which_hit .GetComponent<Renderer>().material.color= Color.red;
        yield return new WaitForSecondsRealtime(0.35f);
        Object_which_hit.GetComponent<Renderer>().material.color = Color.white;
        yield return new WaitForSecondsRealtime(0.35f);
        Object_which_hit.GetComponent<Renderer>().material.color = Color.red;
        yield return new WaitForSecondsRealtime(0.35f);
        Object_which_hit.GetComponent<Renderer>().material.color = Color.white;

        yield return new WaitForSeconds(0f);
        Object_which_hit.GetComponent<Renderer>().material.color = Color.red;
        yield return new WaitForSecondsRealtime(0.35f);
        Object_which_hit.GetComponent<Renderer>().material.color = Color.white;
        yield return new WaitForSecondsRealtime(0.35f);
        Object_which_hit.GetComponent<Renderer>().material.color = Color.red;
        yield return new WaitForSecondsRealtime(0.35f);
        Object_which_hit.GetComponent<Renderer>().material.color = Color.white;
    }
}
