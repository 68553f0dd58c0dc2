/*
 * Runs the stunt-mode level picker. Each frame it looks up the Click audio object and deactivates
 * whichever of l2–l10 have their PlayerPrefs flag set. A levelN handler records N in the static
 * levelNo and swaps the button grid for the info panel with message N. From there, backToPanel
 * returns to the grid, next activates the Loading object and shows the top-right banner, and back
 * returns to ModeSelection. Start resets levelNo to 0 and hides the banner when the scene opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionStunt : MonoBehaviour
{

    public AudioClip click;
    /// <summary>
    /// Static, so any script can read it; 0 means no level chosen yet, 1–10 after a level button
    /// has been pressed.
    /// </summary>
    public static int levelNo = 0;

    private GameObject audioSource;

    public GameObject Loading;
    public GameObject Buttons;
    public GameObject infoPanel;
    public GameObject msg1;
    public GameObject msg2;
    public GameObject msg3;
    public GameObject msg4;
    public GameObject msg5;
    public GameObject msg6;
    public GameObject msg7;
    public GameObject msg8;
    public GameObject msg9;
    public GameObject msg10;
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;
    public GameObject l10;

    /// <summary>
    /// Assigned in Start, so Instance is null until this component's Start has run.
    /// </summary>
    private static LevelSelectionStunt instance;

    public static LevelSelectionStunt Instance
    {
        get
        {
            return instance;
        }
    }

    void Start()
    {

        instance = this;
        // A timeScale of 0 left by a paused scene would otherwise carry over and freeze time-based
        // code here.
        Time.timeScale = 1;
        levelNo = 0;
        ADManager.Instance.HideBannerTopRight();

    }

    void Update()
    {
        // Looked up again every frame. The handlers below dereference it, so they need a
        // GameObject named Click with an AudioSource, and at least one Update before the first
        // press.
        audioSource = GameObject.Find("Click");

        // Each flag key is offset from its object by nine: lv11 controls l2 and lv19 controls l10.
        // A missing key reads as 0, leaving the object as the scene set it. Objects are only ever
        // deactivated here, never reactivated.
        if (PlayerPrefs.GetInt("lv11") == 1)
        {
            l2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv12") == 1)
        {
            l3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv13") == 1)
        {
            l4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv14") == 1)
        {
            l5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv15") == 1)
        {
            l6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv16") == 1)
        {
            l7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv17") == 1)
        {
            l8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv18") == 1)
        {
            l9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv19") == 1)
        {
            l10.SetActive(false);
        }
    }

    public void level1()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        // Only Start and the ten level handlers write levelNo, so a later level press overwrites
        // an earlier choice.
        levelNo = 1;
        msg1.SetActive(true);
    }
    public void level2()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 2;
        msg2.SetActive(true);
    }
    public void level3()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 3;
        msg3.SetActive(true);
    }

    public void level4()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 4;
        msg4.SetActive(true);
    }

    public void level5()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 5;
        msg5.SetActive(true);
    }

    public void level6()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 6;
        msg6.SetActive(true);
    }

    public void level7()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 7;
        msg7.SetActive(true);
    }

    public void level8()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 8;
        msg8.SetActive(true);
    }

    public void level9()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 9;
        msg9.SetActive(true);
    }

    public void level10()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        levelNo = 10;
        msg10.SetActive(true);
    }

    public void next()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Loads no scene itself; it only activates the Loading object. Buttons stay hidden and
        // levelNo keeps the chosen level.
        Loading.SetActive(true);
        infoPanel.SetActive(false);
        ADManager.Instance.ShowBannerTopRight();


    }

    public void back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // LoadScene completes on the next frame, so the two ad calls below still run in this
        // scene.
        SceneManager.LoadScene("ModeSelection");
        ADManager.Instance.ShowBannerTopRight();
        ADManager.Instance.BackPress();
    }

    /// <summary>
    /// Hides the info panel and every msgN, and levelNo keeps its value.
    /// </summary>
    public void backToPanel()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(false);
        // Restoring Buttons lets another level be picked, and that handler then overwrites
        // levelNo.
        Buttons.SetActive(true);
        msg1.SetActive(false);
        msg2.SetActive(false);
        msg3.SetActive(false);
        msg4.SetActive(false);
        msg5.SetActive(false);
        msg6.SetActive(false);
        msg7.SetActive(false);
        msg8.SetActive(false);
        msg9.SetActive(false);
        msg10.SetActive(false);
    }

}
