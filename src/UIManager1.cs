/*
 * Drives the in-level dialogs of a gameplay scene and the time scale, audio, coin balance and
 * level unlocks they touch. Start opens the mission dialog (and the help dialog until it has been
 * dismissed once) and freezes time; closing the mission dialog restores time and starts
 * GameManager's timer. GameOverUI shows the win or lose dialog, awards coins, unlocks the next
 * level and, on Android and iOS, schedules an interstitial. Progress, coins, purchases and
 * settings live in PlayerPrefs, and scene changes go through the Loading coroutine, whose
 * operation Update reads to fill the loading slider. Repair and bazooka purchases deduct coins at
 * once and set their public flags after a delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class UIManager1 : MonoBehaviour {

    [HideInInspector]
    public AsyncOperation asyncLevelLoad;
    public Transform helpDailog;
    public Transform pauseDailog;
    public Transform LoadingDailog;
    public Transform gameWinDailog;
    public Transform gameLoseDailog;
    public Transform missionDailog;
    public Transform buyBazookaDialog;
    public Transform repairPlaneDialog;
    public Transform startingStoryDialog;
    /// <summary>
    /// Hidden the first time Update finds a PlaneController on the active player.
    /// </summary>
    public GameObject[] planeWheels;
    public Slider LoadingSlider;
    public AudioClip gameWin;
    public AudioClip gameLose;
    /// <summary>
    /// Disabled on pause and on game over, and enabled again only by ResumeGame.
    /// </summary>
    public AudioSource[] stopAudios;
    AudioSource myAudio;
    public GameObject repairBtn;
    public GameObject cancelBtn;
    public GameObject cantRepairTextBox;
    public GameObject BuyBtn;
    public GameObject DontBuyBtn;
    public GameObject CantBuyText;
    public GameObject nextLevelBtn;
    [HideInInspector]
    public Text coinsText;
    [HideInInspector]
    public Text rewardText;
    [HideInInspector]
    public Text missionText;
    [HideInInspector]
    public bool repaired = false;
    [HideInInspector]
    public bool bazookaUnlocked = false;

    [HideInInspector]
    bool DisableOnce = true;
    /// <summary>
    /// Coins granted for the latest win, set by RewardCoins and shown in rewardText.
    /// </summary>
    int rewarded;
    void Start () {
        myAudio = GetComponent<AudioSource>();
        if (GameManager.instance.currentLevel == 0)
        {
            ShowStartStoryDailog();
        }
        // GetInt returns 0 for a missing key, so the help dialog appears until HelpOK stores 1.
        if (PlayerPrefs.GetInt("showHelp") == 0)
        {
            ActiveMissionDailog();
            helpDailog.gameObject.SetActive(true);

        }
        else
        {
            ActiveMissionDailog();
        }
        // This runs after ActiveMissionDailog, so the 0.01 time scale it set is replaced by 0 and
        // the game stays frozen until DeActiveMissionDailog sets 1.
        Time.timeScale = 0;
        
	}
	
	// Update is called once per frame
	void Update () {
        try
        {
            if (asyncLevelLoad != null)
            {
                // Clamping keeps the slider value between 0 and 1 while the scene loads.
                LoadingSlider.value = Mathf.Clamp(asyncLevelLoad.progress, 0f, 1f);
            }
        }
        catch (System.NullReferenceException)
        {
            Debug.Log("Async not loaded!");
        }

        // Checked every frame, but DisableOnce limits the wheel hiding to the first match.
        if (GameManager.instance.activePlayer.GetComponent<PlaneController>() != null)
        {
            disablePlaneTyres();
        }


    }

    void disablePlaneTyres()
    {
        if (DisableOnce)
        {
            DisableOnce = false;
            for (int i = 0; i < planeWheels.Length; i++)
                planeWheels[i].SetActive(false);
        }
    }

    void PlayButtonSound()
    {
        myAudio.Play();
    }
	public void ActiveMissionDailog()
    {
        missionDailog.gameObject.SetActive(true);
        // The mission text comes from the LevelObjectives component on GameManager's active level.
        missionText.text = GameManager.instance.activeLevel.GetComponent<LevelObjectives>().Mission.ToString();
        Time.timeScale = 0.01f;
    }
    public void DeActiveMissionDailog()
    {
        missionText.text = " ";
        missionDailog.gameObject.SetActive(false);
        Time.timeScale = 1;
        // The level timer starts only once the player dismisses the mission dialog.
        GameManager.instance.StartTimerNow();
    }
    public void ShowStartStoryDailog()
    {
        startingStoryDialog.gameObject.SetActive(true);
        PlayerPrefs.SetInt("GameStarted", 1);
    }
    public void CloseStartStoryDailog()
    {
        startingStoryDialog.gameObject.SetActive(false);
    }
    public void GameOverUI(bool status)
    {
        if(status == true)
        {
            gameWinDailog.gameObject.SetActive(true);
            UnlockNextLevel();
            // Level 9 counts as the last level, so no next-level button is offered after winning
            // it.
            if (GameManager.instance.currentLevel == 9)
            {//last level
                nextLevelBtn.SetActive(false);
            }
            // RewardCoins must run before the reward text is built, since it is what sets
            // rewarded.
            RewardCoins();
            rewardText.text = "Reward : +" + rewarded +"$";
            myAudio.PlayOneShot(gameWin);
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // The one-second delay lets the win dialog and sound come first; WinDelayAd skips
                // the ad when RemoveAds is nonzero.
                Invoke("WinDelayAd", 1);
            }
        }
        else
        {
            gameLoseDailog.gameObject.SetActive(true);
            myAudio.PlayOneShot(gameLose);
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Invoke("LoseDelayAd", 1);
            }

        }
        // Gameplay audio is switched off on both win and loss.
        foreach (AudioSource audio in stopAudios)
        {
            audio.enabled = false;

        }

    }
    void WinDelayAd()
    {
        ConsoliAds.Instance.LogScreen("Level Win");
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
    }
    void LoseDelayAd()
    {
        ConsoliAds.Instance.LogScreen("Level Lose");
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(4);
        }
    }
    public void UnlockNextLevel()
    {
        // Only a win on the furthest unlocked level raises UnlockLevels, and not past 9: with
        // UnlockLevels 3, a win on CurrentLevel 3 gives 4, while a win on level 1 changes nothing.
        if (PlayerPrefs.GetInt("CurrentLevel") < 9)
        {
            if (PlayerPrefs.GetInt("UnlockLevels") == PlayerPrefs.GetInt("CurrentLevel"))
            {
                PlayerPrefs.SetInt("UnlockLevels", PlayerPrefs.GetInt("UnlockLevels") + 1);
            }
        }
    }
    public void NextLevel()
    {
        PlayButtonSound();
        Time.timeScale = 1;
        gameWinDailog.gameObject.SetActive(false);
        LoadingDailog.gameObject.SetActive(true);

        // The stored CurrentLevel is raised before the GamePlay scene is loaded again.
        PlayerPrefs.SetInt("CurrentLevel", (PlayerPrefs.GetInt("CurrentLevel") + 1));
        StartCoroutine(Loading("GamePlay"));
    }

    /// <summary>
    /// Maps currentLevel to a fixed award and adds it to the stored Coins; winning level 3 with
    /// 5000 coins leaves 25000, and any level outside 0 to 9 leaves both rewarded and Coins
    /// unchanged.
    /// </summary>
    void RewardCoins()
    {
        if (GameManager.instance.currentLevel == 0)
        {
            rewarded = 10000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 1)
        {
            rewarded = 15000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 2)
        {
            rewarded = 15000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 3)
        {
            rewarded = 20000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 4)
        {
            rewarded = 20000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 5)
        {
            rewarded = 20000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 6)
        {
            rewarded = 20000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 7)
        {
            rewarded = 25000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 8)
        {
            rewarded = 25000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
        else if (GameManager.instance.currentLevel == 9)
        {
            rewarded = 35000;
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + rewarded));
        }
    }

    public void HelpOK()
    {
        PlayButtonSound();
        helpDailog.gameObject.SetActive(false);
        //whetherUserhasSeenHelp
        PlayerPrefs.SetInt("showHelp", 1);
        // Saving at once keeps the help from showing again even if the app quits before
        // PlayerPrefs is otherwise written.
        PlayerPrefs.Save();
    }
    public void PauseGame()
    {
        PlayButtonSound();
        // Time stops fully here, unlike the 0.01 scale the mission dialog uses.
        Time.timeScale = 0;

        foreach (AudioSource audio in stopAudios)
        {
            audio.enabled = false;
            
        }
        pauseDailog.gameObject.SetActive(true);
        //Ad on pause
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            // Pause uses interstitial index 2; a win uses 3 and a loss uses 4.
            ConsoliAds.Instance.ShowInterstitial(2);
        }
    }

    public void ResumeGame()
    {
        PlayButtonSound();
        Time.timeScale = 1;
        foreach (AudioSource audio in stopAudios)
        {
            audio.enabled = true;
        }
        pauseDailog.gameObject.SetActive(false);
    }
    public void RestartGame()
    {
        PlayButtonSound();
        // The time scale is reset before loading because pausing left it at 0.
        Time.timeScale = 1;
        pauseDailog.gameObject.SetActive(false);
        LoadingDailog.gameObject.SetActive(true);
        StartCoroutine(Loading("GamePlay"));
    }
    public void MainMenu()
    {
        PlayButtonSound();
        Time.timeScale = 1;
        pauseDailog.gameObject.SetActive(false);
        LoadingDailog.gameObject.SetActive(true);
        StartCoroutine(Loading("MainMenu"));
    }
    IEnumerator Loading(string LevelName)
    {
        // The operation is stored before yielding so Update can show its progress on the loading
        // slider.
        asyncLevelLoad = SceneManager.LoadSceneAsync(LevelName);
        yield return asyncLevelLoad;
        
    }

    public void ShowRepairPlaneDialog()
    {
        repairPlaneDialog.gameObject.SetActive(true);
    }
    public void RepairPlane()
    {
        // Repair costs 100000 coins, taken and saved at once; with 120000 the balance becomes
        // 20000, and repaired turns true four seconds later.
        if (PlayerPrefs.GetInt("Coins") >= 100000)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100000);
            PlayerPrefs.Save();
            repairBtn.SetActive(false);
            cancelBtn.SetActive(false);
            Invoke("Repaired", 4);
        }
        else
        {
            // Without enough coins a message shows and the dialog closes after two seconds,
            // leaving repaired false.
            cantRepairTextBox.SetActive(true);
            Invoke("CancelRepairPlane", 2);
        }
    }
    void Repaired()
    {
        repairPlaneDialog.gameObject.SetActive(false);
        repaired = true;
    }
    public void CancelRepairPlane()
    {
        repairPlaneDialog.gameObject.SetActive(false);
    }

    public void ShowBuyBazookaDialog()
    {
        buyBazookaDialog.gameObject.SetActive(true);
    }
    public void UnlockBazooka()
    {
        // The bazooka costs 30000 coins; a balance of exactly 30000 is enough and leaves 0.
        if (PlayerPrefs.GetInt("Coins") >= 30000)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 30000);
            PlayerPrefs.Save();
            BuyBtn.SetActive(false);
            DontBuyBtn.SetActive(false);
            Invoke("BazookaUnlocked", 4);
        }
        else
        {
            // Without enough coins the player loses: CallGameOver is scheduled here for 2.5 s, and
            // DontUnlockBazooka schedules it again 2.5 s after it runs.
            CantBuyText.SetActive(true);
            Invoke("DontUnlockBazooka", 2);
            Invoke("CallGameOver", 2.5f);
        }
    }
    void BazookaUnlocked()
    {
            buyBazookaDialog.gameObject.SetActive(false);
            bazookaUnlocked = true;
            // WeaponPickUp reads this stored flag on level 4 to decide whether the pickup counts.
            PlayerPrefs.SetInt("BazookaUpgraded", 1);
            PlayerPrefs.Save();
    }
    public void DontUnlockBazooka()
    {
        buyBazookaDialog.gameObject.SetActive(false);
        Invoke("CallGameOver", 2.5f);
    }
    void CallGameOver()
    {
        // Reports a loss to GameManager.
        GameManager.instance.GameOver(false);
    }

}
