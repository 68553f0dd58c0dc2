/*
 * Sends the mode choice to the city or stunt level-selection scene, or goes back to Menu while
 * reporting the back press to the ad manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour
{


    void Start()
    {
        Time.timeScale = 1;
    }
    public void ChallangeMode()
    {
        SceneManager.LoadScene("City Level Selection");
    }

   
    public void StuntMode()
    {
        SceneManager.LoadScene("LevelSelectionStunt");
    }
      public void Back()
    {
        SceneManager.LoadScene("Menu");

        ADManager.Instance.BackPress();
    }
}
