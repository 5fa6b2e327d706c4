/*
 * Counts a weapon pickup toward the level's objectives when the player enters its trigger, with
 * level-specific handling. On level 2 it also stores ActivateWeaponControl, then counts as on
 * other levels. On level 4 it needs the stored BazookaUpgraded flag and otherwise opens the buy
 * dialog, leaving the pickup active.
 */
using UnityEngine;

public class WeaponPickUp : MonoBehaviour {
    /// <summary>
    /// Keeps the level 4 pickup from being counted twice.
    /// </summary>
    private bool once = true;
	
	// Update is called once per frame
	void Update () {
	    // Lets a bazooka bought through the buy dialog count the objective without the player
	    // entering the trigger again.
	    if(PlayerPrefs.GetInt("BazookaUpgraded") == 1 && GameManager.instance.currentLevel == 4 && once == true)
        {
            once = false;
            UpdateObj();
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if(GameManager.instance.currentLevel == 2)
            {
                PlayerPrefs.SetInt("ActivateWeaponControl", 1);
            }
            if (GameManager.instance.currentLevel == 4)
            {
                if (PlayerPrefs.GetInt("BazookaUpgraded") == 0)
                {                    
                        GameManager.instance.GetComponent<UIManager1>().ShowBuyBazookaDialog();
                }
                else if (once)
                {
                    // Counted once, here or by Update.
                    once = false;
                    UpdateObj();
                    this.gameObject.SetActive(false);
                }
            }
            else
            {
                UpdateObj();
                this.gameObject.SetActive(false);
            }
        }
    }

    void UpdateObj()
    {
        GameManager.instance.updateOnce = true;
        GameManager.instance.UpdateObjective();
        // Clears the objective entry at objCount - 1 after UpdateObjective has run.
        GameManager.instance.levelObj[GameManager.instance.objCount -1] = null;
    }
}
