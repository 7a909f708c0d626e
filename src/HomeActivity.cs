/*
 * Drives the main menu scene. Start reads the saved level, seeds UnlockedLevel, sets the level
 * buttons' lock state and opens the level panel when another scene set IsLevel, otherwise the home
 * panel, then shows the banner. The buttons save CurrentLevel and load scene 1 or 2, where the
 * store and gameplay scripts read it back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomeActivity : MonoBehaviour
{
   
    
    [Header("Mian Menu Panel")]
    public GameObject HomePanel;
    public GameObject ExitPanel;
    public GameObject LevelPanel;
    public GameObject LoadingPanel;
    /// <summary>
    /// Set by SelectCarFromMain and read by StoreController to decide where its play and back
    /// buttons lead.
    /// </summary>
    public static bool IsFromCarSelection;
    public static bool IsLevel= false;
    [Header("Levels Button")]
    public GameObject[] Levels;
    int CurrentLevel;
   
   
    void Start()
    {
        Time.timeScale = 1f;
        CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
        if (!PlayerPrefs.HasKey("UnlockedLevel"))
        {
            PlayerPrefs.SetInt("UnlockedLevel", 0);
        }
        UnlockLevel();
        if (IsLevel)
        {
            // Cleared at once so a later menu load without the flag opens on the home panel.
            IsLevel = false;

            HomePanel.SetActive(false);
            ExitPanel.SetActive(false);
            LevelPanel.SetActive(true);
            LoadingPanel.SetActive(false);


        }
        else
        {

            HomePanel.SetActive(true);
            ExitPanel.SetActive(false);
            LevelPanel.SetActive(false);
            
            LoadingPanel.SetActive(false);

        }

        adsfather.Instance.ShowBanner();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void LoadLevel(int Level)
    {

        // GetInt returns 0 when firsttime was never saved, so the first level choice ever goes
        // through scene 1. SceneManager.LoadScene completes on a later frame, so the writes after
        // it still run.
        if (PlayerPrefs.GetInt("firsttime") == 0)
        {
            SceneManager.LoadScene(1);
            PlayerPrefs.SetInt("firsttime",1);
            PlayerPrefs.SetInt("CurrentLevel", Level);
        }
        else
        {
            SceneManager.LoadScene(2);
            PlayerPrefs.SetInt("CurrentLevel", Level);
        }

        // Start reads this field back from the saved CurrentLevel when home loads anew.
        CurrentLevel = Level;
        adsfather.Instance.HideBanner();
    }
    public void SelectCar()
    {
       
        SceneManager.LoadScene(1);
        PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);

    }
    public void SelectCarFromMain()
    {
        
        SceneManager.LoadScene(1);
        LoadingPanel.SetActive(true);
        adsfather.Instance.HideBanner();
        IsFromCarSelection = true;
        adsfather.Instance.ShowSequence(0);
    }
    public void yes()
    {
        Application.Quit();
    }
    public void RateButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carparking");
    }
    public void ppolicyButton()
    {
        Application.OpenURL("https://privacy.example");
    }
    
    public void UnlockLevel()
    {
        for (int a = 0; a <= Levels.Length - 1; a++)
        {
            // An entry is hidden for each index up to UnlockedLevel and shown beyond it. With
            // UnlockedLevel 1 and four entries, entries 0 and 1 are hidden and 2 and 3 are shown.
            if (a <= PlayerPrefs.GetInt("UnlockedLevel"))
            {
                Levels[a].SetActive(false);
            }
            else
            {
                Levels[a].SetActive(true);
            }
        }

    }
    public void exitad()
    {
        adsfather.Instance.ShowSequence(5);
    }
    public void playad()
    {
        adsfather.Instance.ShowSequence(1);
    }
}
