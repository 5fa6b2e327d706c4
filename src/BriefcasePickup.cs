/*
 * When a collider tagged "Player" enters this trigger, it sets GameManager's updateOnce flag, then
 * calls UpdateObjective.
 */
using UnityEngine;

public class BriefcasePickup : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            callpickupCase();
        }
    }

    void callpickupCase()
    {
        GameManager.instance.updateOnce = true;
        GameManager.instance.UpdateObjective();
    }
}
