/*
 * Lets the player board and leave a vehicle through a trigger zone and two buttons. A
 * Player-tagged collider entering or leaving the trigger sets playerNear and shows or hides the
 * get-in button. On GetInVehicle, Update hides the on-foot player, advances the objective and
 * hands control to GameManager's next level player; on GetOutVehicle it moves the player's first
 * child to the vehicle's first child and restores that child's camera and controls.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;

public class EnterLeaveCar : MonoBehaviour
{

	public GameObject GetInVehicle;
	public GameObject GetOutVehicle;

	Transform playerStandByPos;

	bool insideVehicle;

	bool playerNear;

	bool driveOnce = true;

	void Start()
	{
		playerStandByPos = transform.GetChild(0);
	}

	void Update()
	{
		// Every instance polls the same buttons, so only the vehicle that the player stands at, not yet
		// driven, answers GetInVehicle: it advances one objective and switches to the next levelPlayer
		// entry. Only the vehicle being driven answers GetOutVehicle.
		if (playerNear && driveOnce && CrossPlatformInputManager.GetButtonDown("GetInVehicle"))
        {
			// driveOnce is only ever set false, so each vehicle can be boarded a single time and
			// its get-in button stays hidden afterwards.
			driveOnce = false;
			GameManager.instance.activePlayer.SetActive(false);
			gameObject.GetComponent<bl_MiniMapItem>().OnDisable();
            // UpdateObjective ignores the call unless updateOnce is set just before it.
            GameManager.instance.updateOnce = true;
			GameManager.instance.UpdateObjective();

			GameManager.instance.activePlayerCount++;
			GameManager.instance.SetPlayer();
			insideVehicle = true;
		}
		if (insideVehicle && CrossPlatformInputManager.GetButtonDown("GetOutVehicle"))
        {
			GameManager.instance.player.GetChild(0).position = GameManager.instance.activePlayer.transform.GetChild(0).position;
			gameObject.GetComponent<bl_MiniMapItem>().OnDisable();
			GameManager.instance.activePlayer = GameManager.instance.player.GetChild(0).gameObject;
			GameManager.instance.activePlayer.SetActive(true);
			GameManager.instance.SetCamera();
			GameManager.instance.SetControls();
			insideVehicle = false;
		}

		if (insideVehicle)
		{
			if (GameManager.instance.activePlayer.GetComponent<RCC_CarControllerV3>() != null)
			{
				GetOutVehicle.SetActive(true);
			}
			GetInVehicle.SetActive(false);
		}
		else
		{
			GetOutVehicle.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			playerNear = true;
            if(driveOnce)
            {
                GetInVehicle.SetActive(true);
            }

		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			playerNear = false;
			GetInVehicle.SetActive(false);

		}
	}
}
