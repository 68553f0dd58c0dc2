/*
 * Drives the main menu. Start registers the static instance and resets CarSelection.Counter, and
 * Update refreshes the Click audio reference each frame, which every handler needs before it plays
 * the click. The handlers toggle between the button grid and the exit or control panels, open
 * external pages, load the Store scene, or save a control scheme and move on to ModeSelection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{

    private static Menu instance;
    public AudioClip click;
    public GameObject buttons;
    public GameObject exitPanel;
    public GameObject controlPanel;

    private GameObject audioSource;

    public static Menu Instance
    {
        get
        {
            return instance;
        }
    }

    void Start()
    {

        instance = this;
        Time.timeScale = 1;
        // Reset every time the menu scene starts.
        CarSelection.Counter = 0;
    }

    void Update()
    {
        audioSource = GameObject.Find("Click");
    }


    public void exited()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        exitPanel.SetActive(true);
        buttons.SetActive(false);
        // The ad manager is told when the exit panel opens, not when the player confirms.
        ADManager.Instance.Exit();

    }

    public void yes()
    {
        Application.Quit();
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
    }

    public void no()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        buttons.SetActive(true);
        exitPanel.SetActive(false);
    }

    public void play()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        controlPanel.SetActive(true);
        buttons.SetActive(false);

    }

    public void PP()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("http://studio.example/2018/09/privacy-policy-contents.html");
    }

    public void rate()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }

    public void back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        buttons.SetActive(true);
        controlPanel.SetActive(false);
        // Closes the control panel, not the exit panel, and reports the back press to the ad
        // manager.
        ADManager.Instance.BackPress();
    }

    public void store()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("Store");
    }

    public void buttonControl()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Saved under the key Control as Button, Tilt or Steering before ModeSelection loads.
        PlayerPrefs.SetString("Control", "Button");
        SceneManager.LoadScene("ModeSelection");
    }

    public void tiltControl()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        PlayerPrefs.SetString("Control", "Tilt");
        SceneManager.LoadScene("ModeSelection");
    }

    public void steeringControl()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        PlayerPrefs.SetString("Control", "Steering");
        SceneManager.LoadScene("ModeSelection");
    }
}
