/*
 * Scene-wide UI helper reached through Instance. Awake finds panels and texts by GameObject name.
 * Public methods serve buttons for loading scenes, showing credits, opening a store page, muting
 * and the leaderboard. GameOverEvent and EndGameEvent, called by GameController, swap panels by
 * playing fade-in and fade-out animator states rather than toggling objects active.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour {

      public GameObject menuPanel;
      public GameObject levelSelectPanel;

      public GameObject inGamePanel;
      public  GameObject inputPanel;
      public  GameObject endGamePanel;
     public   GameObject gameOverPanel;
      public   GameObject creditPanel;

      public GameObject countDownText;
      public GameObject coinAmountText;  

      public Sprite[] starSprites;
      public string resourceName = "stars";

    public static UIManager Instance;
    private bool isToggle = false;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // GameObject.Find returns only active objects, so a panel inactive at load stays null;
        // values set in the Inspector are overwritten.
        menuPanel = GameObject.Find("MenuPanel");
          levelSelectPanel = GameObject.Find("LevelSelectPanel");
          creditPanel = GameObject.Find("CreditPanel");
  
          inGamePanel = GameObject.Find("InGamePanel");
          inputPanel = GameObject.Find("InputPanel");
           endGamePanel = GameObject.Find("EndGamePanel"); 
           gameOverPanel = GameObject.Find("GameOverPanel");

          countDownText = GameObject.Find("TimerText");
          coinAmountText = GameObject.Find("Coin");

         
    }

    void Start()
    {
        // LoadAll returns an empty array if the Resources path holds no sprites.
        starSprites = Resources.LoadAll<Sprite>(resourceName);
    }

    public void  GoToScene(string scene)
    {

       StartCoroutine(LoadingScene(scene));
    }

    private IEnumerator LoadingScene(string scene)
    {
        // The one-second delay counts scaled time.
        yield return new WaitForSeconds(1);
        Application.LoadLevel(scene);
    }



    //InGameUI

     public void ResetGame()
    {
        // Reloads at once, unlike GoToScene's delayed load.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void NextGame()
    {
        // Uses the next build index, so levels must sit in build order.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void Credit()
    {
        // Both panels need an Animator with states of these names.
        creditPanel.GetComponent<Animator>().Play("PanelFadeInAnimation");
        menuPanel.GetComponent<Animator>().Play("PanelFadeOutAnimation");
    }

    public void MoreGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames");
    }

    public void Mute()
    {
        // The first call mutes music and effects, the second unmutes them.
        isToggle = !isToggle; 

        // Both objects must exist under these names, since the results of Find are used without a
        // null check; every source gets the shared isToggle value.
        foreach (AudioSource source in GameObject.Find("SFXManager").GetComponentsInChildren<AudioSource>())
            source.mute = isToggle;
        GameObject.Find("BGMManager").GetComponent<AudioSource>().mute = isToggle;

    }

    public void Rank()
    {
        // Opens the leaderboard UI of the active Social platform.
        Social.ShowLeaderboardUI();
    }

    public void GameOverEvent()
    {
        // inputPanel is checked but not animated; if any of the three is missing, nothing is
        // shown.
        if(inGamePanel != null && gameOverPanel != null && inputPanel != null)
        {
            gameOverPanel.GetComponent<Animator>().Play("PanelFadeInAnimation");
             inGamePanel.GetComponent<Animator>().Play("PanelFadeOutAnimation");
        }
    }


    public void EndGameEvent()
    {
        // Same checks as GameOverEvent, showing the end-game panel instead.
        if (inGamePanel != null && endGamePanel != null && inputPanel != null)
        {
            endGamePanel.GetComponent<Animator>().Play("PanelFadeInAnimation");
            inGamePanel.GetComponent<Animator>().Play("PanelFadeOutAnimation");
        }
    }


    
}
