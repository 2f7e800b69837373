/*
 * Runs one level through a singleton. It counts coins against the number of Collectable objects
 * and ticks the countdown in PLAYING. At the end it scores up to three stars, saves them through
 * LevelManager, sets the medal image and schedules an ad popup. Start finds its texts and the
 * medal image by GameObject name, so the scene must contain those objects. Other scripts drive it
 * through AddCoin, PauseGame, ResumeGame, GameOver and EndGame, and UIManager shows the matching
 * panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class GameController : MonoBehaviour
{
    public GameStates currentState;

    /// <summary>
    /// Set by the first instance to wake; later instances do not replace it.
    /// </summary>
    public static GameController Instance;

    //ingameTimer

    public Text countDownTimerText;
    public int collectedCoin;
    public Text collectedCoinText;
    public int totalCoin;
    public Text totalCoinText;

    //textcountdown

    public Text TimerTextGO;
    public Text CoinTextGO;
    public Text totalCoinTextGO;

    public Image medal;
    public string medalResourceName = "Medal";
    public Sprite[] medals; 

    /// <summary>
    /// Shared map from AudioSource GameObject name to source; it is recreated in each Awake and
    /// filled by SFXManager.
    /// </summary>
    public static Dictionary<string, AudioSource> sfx;
    public float CountDownTimer;

       /// <summary>
       /// Stars earned this level, 0 to 3, raised only in EndGame.
       /// </summary>
       private int star;
      [HideInInspector]public int key;


    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        sfx = new Dictionary<string, AudioSource>();

    }


    // Use this for initialization
    void Start()
    {
        collectedCoin = 0;
        // Counts Collectable components present at start; coins spawned later are not in the
        // total.
        totalCoin = FindObjectsOfType<Collectable>().Length;
        
        // EndGame indexes medals 0 to 3, so the Resources folder must yield at least four sprites.
        medals = Resources.LoadAll<Sprite>(medalResourceName);

        //find timer
        countDownTimerText = GameObject.Find("TimerText").GetComponent<Text>();
        collectedCoinText = GameObject.Find("CoinText").GetComponent<Text>();
        totalCoinText = GameObject.Find("TotalCoinText").GetComponent<Text>();



        // Shown as, e.g., "/12" beside the collected count.
        totalCoinText.text = "/" + totalCoin;

        //textcountdown

        TimerTextGO = GameObject.Find("TimerTextGO").GetComponent<Text>();
        CoinTextGO = GameObject.Find("CoinTextGO").GetComponent<Text>();
        totalCoinTextGO = GameObject.Find("TotalCoinTextGO").GetComponent<Text>();

        totalCoinTextGO.text = "/" + totalCoin;
        medal = GameObject.Find("MedalImage").GetComponent<Image>();


        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A level loaded while paused starts running.
        Time.timeScale = 1;

    }

    // Update is called once per frame
    void Update()
    {
        switch (currentState)
        {
            case GameStates.GETREADY:
                break;

            case GameStates.PLAYING:
                // Runs every PLAYING frame, finding the Player with FindObjectOfType and enabling
                // its control each time.
                StartGame();

                CountDownTimer -= Time.deltaTime;

                // Clamped at zero; reaching zero does not end the level here.
                if (CountDownTimer <= 0)
                {
                    CountDownTimer = 0;
                }

                    

                // Format "0" rounds to whole seconds, e.g. 12.6 shows as 13.
                countDownTimerText.text = CountDownTimer.ToString("0");
                collectedCoinText.text = collectedCoin.ToString();

                break;

            case GameStates.PAUSE:

                     break;

            case GameStates.ENDGAME:
                    break;


            case GameStates.GAMEOVER:
                break;
        }

        // R reloads the current level in any state.
        if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(Application.loadedLevel);
        }



    }

    public void AddCoin()
    {
        collectedCoin++;
    }

    public void StartGame()
    {
        currentState = GameStates.PLAYING;
        FindObjectOfType<Player>().CanControl = true;
    }

    public void PauseGame()
    {
        currentState = GameStates.PAUSE;
        // timeScale 0 stops deltaTime and physics; Update keeps running, but PAUSE does nothing.
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
        currentState = GameStates.PLAYING;
    }

    public void GameOver()
    {
        StartCoroutine(GameOverCo());
    }

    public void EndGame()
    {
        // EndGameCo runs at once up to its yield, calling UnlockLevel before the stars below are
        // counted; the UnlockLevel call after counting stores the final count.
        StartCoroutine(EndGameCo());

        TimerTextGO.text = CountDownTimer.ToString("0");
        CoinTextGO.text = collectedCoin.ToString();

        // One star each for time left, all coins collected and health at 3; e.g. time left and
        // full health with one coin missed gives 2.
        if(CountDownTimer > 0)
        {
          star++;
        }

        if(collectedCoin == totalCoin)
        {
          star++;
        }

        if(HeartManager.Instance.playerHealth.HealthPoint == 3)
        {
          star++;
        }

        // Unlocks the next level and keeps the best star count for this one.
        LevelManager.Instance.UnlockLevel(star);

      // Star count indexes the medal sprites directly; zero stars falls to the default, medals[0].
      switch (star)
      {
        case 1:
          medal.sprite = medals[1];
          break;

        case 2:
          medal.sprite = medals[2];
         break;

        case 3:
          medal.sprite = medals[3];
          break;

          default:
          medal.sprite = medals [0];
          break;
      }

      // The popup appears after a random delay of 0 to 3 seconds.
      Invoke("ShowPopup", Random.Range(0.0f, 3.0f));

    }
    private IEnumerator GameOverCo()
    {
        UIManager.Instance.GameOverEvent();

        currentState = GameStates.GAMEOVER;

        yield break;
    }


    private IEnumerator EndGameCo()
    {
        LevelManager.Instance.UnlockLevel(star);

        UIManager.Instance.EndGameEvent();
        
        currentState = GameStates.ENDGAME;
       
        yield break;
    }

	private void ShowPopup()
	{
		MyAdmob.Instance.ShowPopup();
	}
   

}
