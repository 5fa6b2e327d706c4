/*
 * Holds shared level state as a static singleton that the player, vehicle and enemy scripts reach
 * through instance. Start reads the saved level index, activates that child of Levels, places the
 * first levelPlayer entry, chooses camera and controls by the controller the active player
 * carries, shows the first objective and starts the timer. Objectives advance when a vehicle is
 * boarded or when a killed enemy's parent group empties; passing the last one schedules a win, and
 * GameOver reaches the UI only once.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Assigned in Start, so other scripts can read it only after this Start has run.
	/// </summary>
	public static GameManager instance;

	[HideInInspector]
	public AsyncOperation asyncLevelLoad;
	Timer TimerRef;
	UIManager1 UIRef;

	/// <summary>
	/// Start overwrites this with the saved CurrentLevel value, which PlayerPrefs returns as 0 when
	/// nothing was saved.
	/// </summary>
	[HideInInspector]
	public int currentLevel = 2;

	public bl_MiniMap miniMap;

	[HideInInspector]
	public Transform player;
	public Transform Levels;
	public Transform mainCam;

	[HideInInspector]
	public GameObject[] levelObj;

	public Transform playerPositions;

	[HideInInspector]
	public GameObject[] objectives;

	[HideInInspector]
	public GameObject[] disableControlles;
	[HideInInspector]
	public GameObject[] disableFireControlles;


	public Transform MissileBtn;
	public Transform commonControl;


	public Transform[] controlsCanvas;
	[HideInInspector]
	public GameObject activeLevel;
	[HideInInspector]
	public GameObject activeObjective;
	[HideInInspector]
	public GameObject activePlayer;

	private int objLength;
	private float targetTime;
	[HideInInspector]
	public int objCount;
	[HideInInspector]
	public float forwardInput;
	[HideInInspector]
	public int activePlayerCount;

    [HideInInspector]
    public  bool gameOver;
    [HideInInspector]
    public bool updateOnce;

    Transform deadEnemyParent;

	private bool callOnce = true;

	private bool calltrue = true;

	private bool activateOnce = true;

	public GameObject[] disableShoot;
	void Start()
	{
		instance = this;
		TimerRef = GetComponent<Timer>();
		UIRef = GetComponent<UIManager1>();
		gameOver = false;
		currentLevel = PlayerPrefs.GetInt("CurrentLevel");
		SetLevel(currentLevel);
		SetPlayer();
		SetControls();
		SetObjective();
		SetTimer();

		if (PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			ConsoliAds.Instance.HideNativeAd();
		}
	}

	void Update()
	{
      // Shows the weapon canvas a single time when an on-foot character is active and weapon
      // control is enabled.
      if (PlayerPrefs.GetInt("ActivateWeaponControl") == 1 && activePlayer.GetComponent <PlayerController>() != null &&  activateOnce)
      {
            activateOnce = false;
			controlsCanvas[0].gameObject.SetActive(true);
      }

		// An on-foot active player only has rotation frozen; otherwise the first child of player,
		// which EnterLeaveCar restores as active on exit, is frozen in every position and
		// rotation.
		if (activePlayer.GetComponent<PlayerController>() != null)
		{
			activePlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		}
		else
		{
			player.transform.GetChild(0).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ;
		}
	}

	void SetLevel(int activatelevelNo)
	{
		// Levels needs a child at the saved index, and each level a second child holding one spawn
		// point per levelPlayer entry.
		activeLevel = Levels.GetChild(activatelevelNo).gameObject;
		activeLevel.SetActive(true);
		// Level index 2 turns weapon controls off and every other level turns them on; SetControls
		// and Update read the flag back.
		if (activatelevelNo == 2)
		{
			PlayerPrefs.SetInt("ActivateWeaponControl", 0);
		}
		else
		{
			PlayerPrefs.SetInt("ActivateWeaponControl", 1);
		}
		playerPositions = activeLevel.transform.GetChild(1);
	}

	public void SetPlayer()
	{
		// activePlayerCount indexes levelPlayer; when it equals the array length, nothing changes
		// and only a message is printed.
		if (activeLevel.GetComponent<LevelPlayer>().levelPlayer.Length != activePlayerCount)
		{
			activePlayer = activeLevel.GetComponent<LevelPlayer>().levelPlayer[activePlayerCount].gameObject;
			if (activePlayer.GetComponent<PlayerController>() != null)
			{
                
                // An on-foot character is activated 0.01 s later through ActiveChar, while
                // vehicles activate at once.
                Invoke("ActiveChar", 0.01f);
			}
			else
			{
				activePlayer.SetActive(true);
			}
			SetPlayerPos();
			SetCamera();
			SetControls();
		}
		else
		{
			print("No Player");
		}
	}

	void SetTimer()
	{
		targetTime = activeLevel.GetComponent<LevelObjectives>().MissionTime;
		TimerRef.StartTimer(targetTime);
	}


	void SetPlayerPos()
	{
		// Spawn point n goes to player n, so boarding moves the second vehicle to child 1 of
		// playerPositions.
		activePlayer.transform.position = playerPositions.GetChild(activePlayerCount).position;
		activePlayer.transform.rotation = playerPositions.GetChild(activePlayerCount).rotation;
	}


	public void UpdatePlayerCount()
    {
    	activePlayerCount++;
    }

    void ActiveChar()
    {
    	activePlayer.SetActive(true);
    }


	public void SetCamera()
	{
		// SmoothFollow serves on foot, PlaneCameraSmoothFollow a plane and RCC_Camera a car, with
		// the other two disabled; a player with none leaves the camera unchanged.
		if (activePlayer.GetComponent<PlayerController>() != null)
		{
			mainCam.GetComponent<RCC_Camera>().enabled = false;

			mainCam.GetComponent<PlaneCameraSmoothFollow>().enabled = false;
			mainCam.GetComponent<SmoothFollow>().enabled = true;
		}
		else if (activePlayer.GetComponent<PlaneController>() != null)
		{
			mainCam.GetComponent<RCC_Camera>().enabled = false;
			mainCam.GetComponent<SmoothFollow>().enabled = false;
			mainCam.GetComponent<PlaneCameraSmoothFollow>().enabled = true;
		}
		else if (activePlayer.GetComponent<RCC_CarControllerV3>() != null)
		{
			mainCam.GetComponent<SmoothFollow>().enabled = false;
			mainCam.GetComponent<PlaneCameraSmoothFollow>().enabled = false;
			mainCam.GetComponent<RCC_Camera>().enabled = true;
			mainCam.GetComponent<RCC_Camera>().SetCar();
		}
	}

	public void SetControls()
	{
		// Every controlsCanvas entry is hidden first, so entries 0, 1 and 2 must be the character,
		// plane and car canvases.
		DisableAllControllers();
		if (activePlayer.GetComponent<PlayerController>() != null)
		{
			if (PlayerPrefs.GetInt("ActivateWeaponControl") == 1)
			{
				controlsCanvas[0].gameObject.SetActive(true);
			}
			commonControl.gameObject.SetActive(true);
		}
		else if (activePlayer.GetComponent<PlaneController>() != null)
		{
			controlsCanvas[1].gameObject.SetActive(true);
			commonControl.gameObject.SetActive(true);
		}
		else if (activePlayer.GetComponent<RCC_CarControllerV3>() != null)
		{
			controlsCanvas[2].gameObject.SetActive(true);
			commonControl.gameObject.SetActive(false);
		}
	}

	void SetObjective()
	{
		levelObj = activeLevel.GetComponent<LevelObjectives>().Objectives;
		objLength = levelObj.Length;
		activeObjective = levelObj[objCount];
		activeObjective.SetActive(true);
	}

	void DisableAllControllers()
	{
		for (int i = 0; i < controlsCanvas.Length; i++)
		{
			controlsCanvas[i].gameObject.SetActive(false);
		}
	}

	public void UpdateObjective()
	{
        // Callers must set updateOnce; each accepted call advances one objective, and past any
        // group already cleared. With 3 objectives, the third call makes objCount 3 and schedules
        // a win after 0.5 s.
        if(updateOnce)
        {
            updateOnce = false;
			activeObjective.SetActive(false);
			if (activeObjective.GetComponent<bl_MiniMapItem>() != null)
			{
				activeObjective.GetComponent<bl_MiniMapItem>().OnDisable();
			}
			objCount++;
			// A slot nulled by CheckEnemyDead is a group already cleared: it is passed over.
			while (objCount < objLength && levelObj[objCount] == null)
			{
				objCount++;
			}
			if(objCount<objLength)
			{
			activeObjective = levelObj[objCount];
			activeObjective.SetActive(true);
			}
			else
			{
            Invoke("WinDelay", 0.5f);
			}
        }
	}
    public void updateSubObjective(GameObject enemyDeadpassed)
    {
        if (currentLevel != 9)
        {
            deadEnemyParent = enemyDeadpassed.transform.parent;

            if (enemyDeadpassed.GetComponent<bl_MiniMapItem>() != null)
            {
                enemyDeadpassed.GetComponent<bl_MiniMapItem>().OnDisable();
            }

            // Each kill overwrites deadEnemyParent and restarts the 3 s wait, so a burst of kills
            // is checked once, against the last victim's parent. Victims leave that parent by
            // unparenting or by being destroyed after 2 s, so an emptied group shows childCount 0.
            CancelInvoke("CheckEnemyDead");
            Invoke("CheckEnemyDead", 3);
        }
    }
    void CheckEnemyDead()
    {
      if(deadEnemyParent.childCount <=0)      
      {
			// Objectives named like the cleared parent are nulled in levelObj; only clearing the
			// current objective's group advances it.
			for (int i = 0; i < levelObj.Length; i++)
			{
				if (levelObj[i] != null)
				{
					if (levelObj[i].name == deadEnemyParent.gameObject.name)
					{
						levelObj[i] = null;
					}
				}
			}
      if (activeObjective.name == deadEnemyParent.gameObject.name)
      {
      updateOnce = true;
      UpdateObjective();
      }
      }
    }

	public void PlaneForward(float input)
	{
		forwardInput = input;
	}

	public void ChangeCamTarget(Transform newTarget)
	{
		// newTarget must carry a CamStats component, whose distance, height and damping values are
		// copied onto SmoothFollow.
		mainCam.GetComponent<SmoothFollow>().target = newTarget;
		mainCam.GetComponent<SmoothFollow>().distance = newTarget.GetComponent<CamStats>().distance;
		mainCam.GetComponent<SmoothFollow>().height = newTarget.GetComponent<CamStats>().height;
		mainCam.GetComponent<SmoothFollow>().rotationDamping = newTarget.GetComponent<CamStats>().rotationDamping;
		mainCam.GetComponent<SmoothFollow>().heightDamping = newTarget.GetComponent<CamStats>().heightDamping;

	}

	public void DisableShoots()
	{
		foreach (GameObject g in disableShoot)
		{
			g.SetActive(false);
		}

	}

	void DisableAllControlles()
	{
		foreach (var item in disableControlles)
		{
			item.SetActive(false);
		}
	}

	void DisableFireControlles()
	{
		foreach (var item in disableFireControlles)
		{
			item.GetComponent<ButtonHandler>().SetUpState();
		}
	}

	public void StartTimerNow()
	{
		TimerRef.stop = false;
	}
    

	public void LoseDelay()
    {
        GameOver(false);
    }
	void WinDelay()
	{
		GameOver(true);
	}
	public void GameOver(bool status)
	{
        // Only the first result counts: a win scheduled after a loss, or the reverse, never
        // reaches the UI.
        if(callOnce)
        {
            callOnce = false;

			UIRef.GameOverUI(status);
        }
	}



    IEnumerator Loading(string LevelName)
	{
		// The operation stays in asyncLevelLoad while the coroutine waits for the load to finish.
		asyncLevelLoad = SceneManager.LoadSceneAsync(LevelName);
		yield return asyncLevelLoad;
	}
}
