/*
 * Scene navigation for UI buttons. Every load waits one second in a coroutine before calling
 * Application.LoadLevel, and GoToScene stores the current scene name in PlayerPrefs so
 * BackToPreviousScene can return to it.
 */
using UnityEngine;
using System.Collections;

public class ChangeScene : MonoBehaviour {

	public void GoToScene(string scene)
    {
        PlayerPrefs.SetString("PreviousScene", Application.loadedLevelName);
        StartCoroutine(LoadingScene(scene));
    }

    public void BackToPreviousScene()
    {
        
        StartCoroutine(LoadingScene(PlayerPrefs.GetString("PreviousScene")));
    }

    public void ResetLevel()
    {
        StartCoroutine(LoadingScene(Application.loadedLevelName));

    }

    public void NextLevel()
    {
        // Level1.8 leads back to WorldSelect; any other level loads the next build index, so
        // levels must sit in build order.
        if (Application.loadedLevelName == "Level1.8")
        {

            StartCoroutine(LoadingScene("WorldSelect"));
            print("?");
        }
        else
        StartCoroutine(LoadingScene(Application.loadedLevel + 1));

    }

    public void ExitGame()
    {
        Application.Quit();

    }

    IEnumerator LoadingScene(string scene)
    {
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the load does not
        // happen.
        yield return new WaitForSeconds(1);
            Application.LoadLevel(scene);
    
    }

    /// <summary>
    /// Overload by build index, used by NextLevel.
    /// </summary>
    IEnumerator LoadingScene (int sceneIndex)
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(sceneIndex);

    }
}
