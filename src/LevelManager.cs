/*
 * Keeps level progress in PlayerPrefs: "levelW.L" holds 1 when a level is unlocked, and
 * "levelW.Lstars" holds its best star count. In WorldSelect it sums a world's stars into a label.
 * In a LevelSelectW scene it spawns star icons under each level's holder and enables unlocked
 * buttons. In other scenes it keeps the scene name so UnlockLevel can match it against "LevelW.L".
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelManager : MonoBehaviour {

    public static LevelManager Instance;

    public GameObject starGO;
    protected int currentWorld;
    protected string currentLevel;
    /// <summary>
    /// The most stars a world can hold: 8 levels times 3 stars.
    /// </summary>
    private int totalWorldStars = 24;

    /// <summary>
    /// Loop bounds; scene names and PlayerPrefs keys are built from these numbers.
    /// </summary>
    public static int worlds = 1;
    public static int levels = 8; //8 levels

    // Use this for initialization
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second LevelManager destroys its whole GameObject, not only this component.
            Destroy(gameObject);
        }
    }
	
	void Start () {
        
        if(Application.loadedLevelName == "WorldSelect")
        {
            CheckWorld();
        }

        else {

            for (int w = 1; w <= worlds; w++)
            {
                if (Application.loadedLevelName == "LevelSelect" + w)
                {
                    currentWorld = w;
                    CheckLevel();


                }
            }
            // Set in every scene but WorldSelect, LevelSelect scenes included, where it matches no
            // "LevelW.L" name.
            currentLevel = Application.loadedLevelName;


        }
	}

    private void CheckWorld()
    {
        int starAmount = 0;

        for (int i=1; i<=worlds;i++)
        {
            for (int j = 1; j <= levels;j++)
            {
                // The label is rewritten after each level, so it ends showing the sum over all
                // levels.
                GameObject starLabel = GameObject.Find("World" + i + "Star");

                if (i == 1)
                {
                    // Missing keys read as 0, so unplayed levels add nothing.
                    starAmount += PlayerPrefs.GetInt("level" +i+"."+ j + "stars");
                    print("level" + i + "." + j +" / "+PlayerPrefs.GetInt("level" + i + "." + j + "stars"));
                    if(starLabel)
                    starLabel.GetComponent<Text>().text =starAmount + " / " + totalWorldStars;
                    
                }

                // Only worlds 1 and 2 update a label; with worlds = 1 this branch is not reached.
                if (i == 2)
                {
                    starAmount += PlayerPrefs.GetInt("level" + i + "." + j + "stars");
                    print("say something");
                    if (starLabel)
                        starLabel.GetComponent<Text>().text = starAmount + " / " + totalWorldStars;  
                }
            }
        }
    }
     
    private void CheckLevel()
    {
        for (int i = 1; i <= levels; i++)
        {
            
            int star = PlayerPrefs.GetInt("level" + currentWorld + "." + i + "stars");
            print(star);

            GameObject starHolder = GameObject.Find("Level" + currentWorld + "." + i + "Stars");

            // One prefab per earned star, e.g. 2 stars spawns 2 clones under "Level1.3Stars".
            for (int s = 0; s < star; s++)
            {
                print(star);
                GameObject clone = Instantiate(starGO) as GameObject; 
                if (starHolder)
                {
                    // Without a holder, the clone stays at the scene root.
                    clone.transform.SetParent(starHolder.transform);

                }

            }

            // UnlockLevel never writes the key for level 1, so this loop never enables that
            // button.
            if (PlayerPrefs.GetInt("level" + currentWorld + "." + i) == 1)
            {
                GameObject levelButton = GameObject.Find("Level" + currentWorld + "." + i + "Button");

                if (levelButton)
                    levelButton.GetComponent<Button>().interactable = true;



            }


        }

    }

    public void UnlockLevel(int stars)
    {

        for(int w=1; w<=worlds;w++)
        {
            for (int i = 1; i <=levels; i++)
            {
                // Only a scene named exactly "LevelW.L" matches; e.g. Level1.3 unlocks level1.4
                // and may raise level1.3stars.
                if(currentLevel == "Level" + w+"." + i)
                {
                    int nextLevel = i + 1;


                    // The last level of a world unlocks nothing.
                    if (i != levels)
                    {
                      PlayerPrefs.SetInt("level" + w + "." + nextLevel, 1);

                    }
                   

                   // Keeps the best result: a lower count never overwrites a higher one.
                   if (PlayerPrefs.GetInt("level" + w +"."+i+ "stars") < stars)
                    {
                        PlayerPrefs.SetInt("level" +w+"."+ i + "stars", stars);
                    }

                    
                }
            }

         
        }
    }

    private void LockLevel()
    {

    }

    public void SelectWorld(int world)
    {
        Application.LoadLevel("LevelSelect" + world);
    }

    public void LevelSelect(string level)
    {
        // level is appended as text, so "3" in world 1 loads Level1.3; currentWorld is set only in
        // a LevelSelect scene.
        Application.LoadLevel("Level" + currentWorld + "." + level);
    }

    public void BackToMenu(string level)
    {
        Application.LoadLevel(level);
    }

    public void ClearData()
    {

        // Removes every PlayerPrefs key: progress, stars and the saved previous scene.
        PlayerPrefs.DeleteAll(); //clear player
    }
}
