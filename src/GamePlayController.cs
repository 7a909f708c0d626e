/*
 * Runs the in-level state machine from three static flags: IsPause is set by Pause, and IsLose and
 * isWin are set by CollisionController. Each frame, Update shows the panel for the first set flag
 * in the order pause, win, lose, nearly freezes time and mutes audio. On entering each state it
 * makes a one-off adsfather call, and on a win it also pays cash. The button methods clear flags,
 * restore time and car physics, or load scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoBehaviour {
    public GameObject PausePanel;
    public GameObject WinPanel;
    public GameObject LosePanel;
    public GameObject SettingPanel;
    public static bool IsPause;
    public static bool IsLose;
    public static bool isWin;
    [Header("Player cars")]
    public GameObject[] Cars;
    /// <summary>
    /// One-shot latches that make the reward and ad call happen once per scene load instead of
    /// every frame. Nothing resets them, so a second pause in the same scene makes no ad call.
    /// </summary>
    bool winadd = true;
    bool loseadd = true;
    bool pauseadd = true;
    // Use this for initialization
    void Start () {
        // These flags are static and outlive scene loads, so they are cleared before this scene's
        // first Update reads them.
        IsLose = false;
        IsPause = false;
        isWin = false;
        PausePanel.SetActive(false);
        SettingPanel.SetActive(false);

        WinPanel.SetActive(false);
        LosePanel.SetActive(false);
        AudioListener.pause = false;
        
        // The car chosen by ActiveCar is made non-kinematic so physics moves it. An ActiveCar
        // index past the end of Cars is skipped.
        if(PlayerPrefs.GetInt("ActiveCar")<=Cars.Length-1)
        {
            Cars[PlayerPrefs.GetInt("ActiveCar")].GetComponent<Rigidbody>().isKinematic= false;
        }
        
        Debug.Log(PlayerPrefs.GetInt("ActiveCar"));
        Time.timeScale = 1f;
        AudioListener.pause = false;
    }
	
	// Update is called once per frame
	void Update () {
		if(IsPause)
        {
            PausePanel.SetActive(true);
            LosePanel.SetActive(false);
            WinPanel.SetActive(false);
            Time.timeScale = 0.0001f;
            AudioListener.pause = true;
            if(pauseadd)
            {
                pauseadd = false;
                adsfather.Instance.ShowSequence(2);
            }

        }
        else if(isWin)
        {
            PausePanel.SetActive(false);
            LosePanel.SetActive(false);
            WinPanel.SetActive(true);
            Time.timeScale = 0.0001f;
            AudioListener.pause = true;
            if (winadd)
            {
                // The first win on the furthest unlocked level pays 100 and unlocks the next
                // level, and other wins pay 50. For example, UnlockedLevel 2 with CurrentLevel 2
                // gives +100 and UnlockedLevel 3, while CurrentLevel 1 then gives +50.
                if(PlayerPrefs.GetInt("UnlockedLevel")<= PlayerPrefs.GetInt("CurrentLevel"))
                {
                    PlayerPrefs.SetInt("MyCash", PlayerPrefs.GetInt("MyCash") + 100);
                    PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel")+1);
                }
                else
                {
                    PlayerPrefs.SetInt("MyCash", PlayerPrefs.GetInt("MyCash") + 50);
                }
                winadd = false;
                
                if (PlayerPrefs.GetInt("ActiveCar") <= Cars.Length - 1)
                {
                    Cars[PlayerPrefs.GetInt("ActiveCar")].GetComponent<Rigidbody>().isKinematic = true;
                }
                
                adsfather.Instance.ShowSequence(3);
            }
        }
        else if(IsLose)
        {
            PausePanel.SetActive(false);
            LosePanel.SetActive(true);
            WinPanel.SetActive(false);
            Time.timeScale = 0.0001f;
            AudioListener.pause = true;
            if (loseadd)
            {
                adsfather.Instance.ShowSequence(3);
                loseadd = false;
            }
        }
        else
        {
            PausePanel.SetActive(false);
            LosePanel.SetActive(false);
            WinPanel.SetActive(false);

        }
	}
    public void ResumeBtn()
    {
        // Clearing all three flags lets Update fall through to the branch that hides every panel.
        IsLose = false;
        IsPause = false;
        isWin = false;
        
        Time.timeScale = 1f;
        if (PlayerPrefs.GetInt("ActiveCar") <= Cars.Length - 1)
        {
            Cars[PlayerPrefs.GetInt("ActiveCar")].GetComponent<Rigidbody>().isKinematic = false;
        }
        AudioListener.pause = false;
    }
    public void ReplayBtn()
    {
        IsLose = false;
        IsPause = false;
        isWin = false;
        SceneManager.LoadScene(2);
       
    }
    public void HomeBtn()

    {
        Application.LoadLevel(0);
        adsfather.Instance.ShowSequence(0);
    }
    public void NextBtn()
    {
        IsLose = false;
        IsPause = false;
        isWin = false;
        // IsLevel makes HomeActivity.Start open on the level panel instead of the home panel.
        HomeActivity.IsLevel = true;
        SceneManager.LoadScene(0);
    }
    public void Pause()
    {
        IsPause = true;
        // This only freezes the game. Update sees IsPause on the next frame and shows the pause
        // panel.
        Time.timeScale = 0.00001f;
        if (PlayerPrefs.GetInt("ActiveCar") <= Cars.Length - 1)
        {
            Cars[PlayerPrefs.GetInt("ActiveCar")].GetComponent<Rigidbody>().isKinematic = true;
        }
        AudioListener.pause = true;
    }
    public void Break()
    {
        if (PlayerPrefs.GetInt("ActiveCar") <= Cars.Length - 1)
        {
            Cars[PlayerPrefs.GetInt("ActiveCar")].GetComponent<Rigidbody>().isKinematic = true;
        }
    }
    public void ControlSetting()
    {
        SettingPanel.SetActive(true);
        // The settings panel freezes the game without setting IsPause, so SettingClose has to
        // restore the time scale, car physics and audio itself.
        Time.timeScale = 0.00001f;

        if (PlayerPrefs.GetInt("ActiveCar") <= Cars.Length - 1)
        {
            Cars[PlayerPrefs.GetInt("ActiveCar")].GetComponent<Rigidbody>().isKinematic = true;
        }
        AudioListener.pause = true;
    }
    public void SettingClose()
    {
        SettingPanel.SetActive(false);
        Time.timeScale = 1f;

        if (PlayerPrefs.GetInt("ActiveCar") <= Cars.Length - 1)
        {
            Cars[PlayerPrefs.GetInt("ActiveCar")].GetComponent<Rigidbody>().isKinematic = false;
        }
        AudioListener.pause = false;
    }
}
