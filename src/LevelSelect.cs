/*
 * Loads a level of the world named by the last character of the current scene's name, one second
 * after a level button calls SelectLevel.
 */
using UnityEngine;
using System.Collections;

public class LevelSelect : MonoBehaviour {

    char world;
    string currentWorldString;

	void Start () {
        currentWorldString = Application.loadedLevelName; //determine which world
        // A single character, so "LevelSelect1" gives world '1' and world numbers have one digit.
        world = currentWorldString[currentWorldString.Length - 1];

    }
	
   public void SelectLevel (string level)
    {
        StartCoroutine(LoadLevel(world, level));
    }

    private IEnumerator LoadLevel(char world, string level)
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Level" + world + "." + level); 
    }
}
