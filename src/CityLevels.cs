/*
 * Runs a ten-level select screen split over two pages (firstTen and secondFive). Each frame,
 * Update hides lock overlay l(N+1) once PlayerPrefs "lvN" is 1, so level N+1 opens after level N
 * has been marked. A level button stores its number in the static levelNo, hides the button groups
 * and opens the info panel with that level's message. next() then activates the Loading object,
 * and backToPanel() returns to the button view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CityLevels : MonoBehaviour
{
    public AudioClip click;
    GameObject audioSource;

    /// <summary>
    /// The chosen level, 1 to 10, where 0 means none has been chosen yet. It is static so it can be
    /// read without a reference to this screen, and Start resets it to 0.
    /// </summary>
    public static int levelNo=0;

    public GameObject Loading;
    public GameObject Buttons;
    public GameObject Buttons1;
    public GameObject Buttons2;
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

    public GameObject firstTen;
    public GameObject secondFive;

    /// <summary>
    /// Lock overlays for levels 2 to 10. Level 1 has no overlay, so it is always open.
    /// </summary>
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;
    public GameObject l10;
    static CityLevels instance;
    public static CityLevels Instance{get{return instance;}}
    void Start()
    {
        instance = this;
        

        Time.timeScale = 1;
        levelNo = 0;
        firstTen.SetActive(true);
        secondFive.SetActive(false);
        // The banner is hidden while this screen is open; next() and back() show it again.
        ADManager.Instance.HideBannerTopRight();
    }
    void Update()
    {        
        // Looked up by name each frame. Every handler needs a scene object named "Click" with an
        // AudioSource.
        audioSource = GameObject.Find("Click");
        // GetInt returns 0 for a key that was never set, so each level after 1 stays locked until
        // the previous level's key is set to 1. Overlays are only hidden here and are never shown
        // again.
        if (PlayerPrefs.GetInt("lv1") == 1)
        {
            l2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv2") == 1)
        {
            l3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv3") == 1)
        {
            l4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv4") == 1)
        {
            l5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv5") == 1)
        {
            l6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv6") == 1)
        {
            l7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv7") == 1)
        {
            l8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv8") == 1)
        {
            l9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv9") == 1)
        {
            l10.SetActive(false);
        }
    }
    /// <summary>
    /// The ten levelN handlers differ only in the number stored and the message shown. The message
    /// stays visible until backToPanel hides it.
    /// </summary>
    public void level1()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 1;
        msg1.SetActive(true);
    }
    public void level2()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 2;
        msg2.SetActive(true);
    }
    public void level3()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 3;
        msg3.SetActive(true);
    }
    public void level4()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 4;
        msg4.SetActive(true);
    }
    public void level5()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 5;
        msg5.SetActive(true);
    }
    public void level6()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 6;
        msg6.SetActive(true);
    }
    public void level7()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 7;
        msg7.SetActive(true);
    }
    public void level8()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 8;
        msg8.SetActive(true);
    }
    public void level9()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 9;
        msg9.SetActive(true);
    }
    public void level10()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        infoPanel.SetActive(true);
        Buttons.SetActive(false);
        Buttons1.SetActive(false);
        Buttons2.SetActive(false);
        CityLevels.levelNo = 10;
        msg10.SetActive(true);
    }
    /// <summary>
    /// Only activates Loading and closes the info panel. levelNo keeps the value set by the last
    /// levelN handler.
    /// </summary>
    public void next()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
       Loading.SetActive(true);
        infoPanel.SetActive(false);
        ADManager.Instance.ShowBannerTopRight();
    }
    /// <summary>
    /// LoadScene finishes on the next frame, so the two ADManager calls below still run.
    /// </summary>
    public void back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("ModeSelection");
        ADManager.Instance.ShowBannerTopRight();
        ADManager.Instance.BackPress();
    }
    /// <summary>
    /// Restores all three button groups and hides all ten messages, whichever level was chosen.
    /// levelNo is left unchanged.
    /// </summary>
    public void backToPanel()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Buttons.SetActive(true);
        Buttons1.SetActive(true);
        Buttons2.SetActive(true);
        infoPanel.SetActive(false);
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
    /// <summary>
    /// left and right switch between the two pages, and only one page is active at a time.
    /// </summary>
    public void left()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        firstTen.SetActive(true);
        secondFive.SetActive(false);
    }
    public void right()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        firstTen.SetActive(false);
        secondFive.SetActive(true);
    }
}
