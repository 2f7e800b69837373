/*
 * Forwards a pause request, such as a button click, to the GameController singleton.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

  public void Pause()
    {
        GameController.Instance.PauseGame();
    }
}
