/*
 * Runs one stunt-driving level scene. On load it turns on the chosen car and level objects and
 * places the car at the origin. It then sets the sky, the countdown length and the steering mode,
 * and starts a one-second countdown coroutine. Update polls the static isCompleted and isFailed
 * flags, the timer's TimeOver flag and DetectionStunt.chanceCount, and starts only one of the
 * Completed or Failed coroutines. Either one shows a result panel, requests ads and nearly freezes
 * time, and Completed also saves an unlock key and coins to PlayerPrefs. The public methods are UI
 * button handlers for pausing, resuming, moving the car back to a checkpoint and loading other
 * scenes, and they read shared state from static fields of CarSelection, LevelSelectionStunt and
 * DetectionStunt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayStunt : MonoBehaviour
{
    /// <summary>
    /// Car objects already in the scene, indexed by CarSelection.Counter; only that one is
    /// activated in Awake and moved everywhere below.
    /// </summary>
    public GameObject[] player;
    /// <summary>
    /// Level root objects, indexed by levelNo - 1 because level numbers start at 1, so level 1 uses
    /// Level[0].
    /// </summary>
    public GameObject[] Level;
    /// <summary>
    /// Panel[1] is shown by Completed, Panel[2] by Pause and Panel[3] by Failed; Panel[0] is not
    /// touched in this class.
    /// </summary>
    public GameObject[] Panel;
    /// <summary>
    /// myText[0] shows DetectionStunt.coinsScore every frame, myText[1] the countdown and myText[2]
    /// the reward coins after completion.
    /// </summary>
    public Text[] myText;

    /// <summary>
    /// True from Start until Completed or Failed begins, which limits the result coroutine to one
    /// run per scene.
    /// </summary>
    bool resultPending;
    /// <summary>
    /// Set by LevelTimeDisplay when its countdown finishes; Update treats it as a failure.
    /// </summary>
    bool TimeOver;
    int totalScore;
    /// <summary>
    /// Countdown length in seconds, chosen per level in Start; it stays 0 if no level branch
    /// matches.
    /// </summary>
    int TimeLeft;
    /// <summary>
    /// Counts ResetPosition presses and starts at 0 on every scene load, because the component is
    /// created anew with the scene.
    /// </summary>
    int resetCount;
    /// <summary>
    /// These are static, so they keep their values across scene loads. This class only ever sets
    /// them false, in Start, so a result from the previous run cannot end the new one at once.
    /// </summary>
    public static bool isFailed;
    public static bool isCompleted;
    /// <summary>
    /// Shared by Completed and Failed, so the result screens request ads at most once per scene.
    /// </summary>
    bool adPending;

    public GameObject resetButton;
    /// <summary>
    /// Found by name in Start. Every button handler plays the click through its AudioSource, so a
    /// scene with no object named Click makes those handlers throw.
    /// </summary>
    GameObject audioSource;
    public AudioClip click;

    /// <summary>
    /// Holds the completion reward so it can be shown in myText[2] and added to the saved total.
    /// </summary>
    int totalRewardCoins;


    /// <summary>
    /// Levels 1 to 5 use skybox1 to skybox5 in order, and levels 6 to 10 repeat the same cycle, so
    /// level 7 gets skybox2.
    /// </summary>
    public Material skybox1, skybox2, skybox3, skybox4, skybox5;
    /// <summary>
    /// Starts true on every load; Completed clears it after paying the reward.
    /// </summary>
    private bool rewardPending = true;

    /// <summary>
    /// Awake runs before Start, so the chosen car and level are already active when Start positions
    /// the car and starts the timer.
    /// </summary>
    private void Awake()
    {
        // CarSelection.Counter is used directly as an array index here and in every method below
        // that touches the car.
        player[CarSelection.Counter].SetActive(true);
        Level[LevelSelectionStunt.levelNo - 1].SetActive(true);
    }

    void Start()
    {
        // Time.timeScale is global and survives scene loads. The result and pause screens leave it
        // at 0.001, and Next and Replay reload without restoring it, so it is reset here.
        Time.timeScale = 1;

        isFailed = false;
        isCompleted = false;

        // Both guards are set again for the new run so one result and one ad request can happen.
        resultPending = true;
        adPending = true;

        audioSource = GameObject.Find("Click");

        //score system
        totalScore = PlayerPrefs.GetInt("TotalScore");

        //level 1
        if (LevelSelectionStunt.levelNo == 1)
        {
            // Every level starts the car at (0, 1.8, 0); only the skybox and TimeLeft differ
            // between the ten branches.
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            // The rotation comes from this controller's own transform with only y forced to 0, so
            // the car's pitch and roll copy this object's x and z angles rather than the car's.
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox1;
            // LevelTimeDisplay decrements before its first display, so 91 shows 01:30 at once and
            // 421 on level 10 first shows 7 minutes.
            TimeLeft = 91;
        }

        //level 2
        if (LevelSelectionStunt.levelNo == 2)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox2;
            TimeLeft = 121;
        }

        //level 3
        if (LevelSelectionStunt.levelNo == 3)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox3;
            TimeLeft = 181;
        }

        //level 4
        if (LevelSelectionStunt.levelNo == 4)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox4;
            TimeLeft = 211;
        }

        //level 5
        if (LevelSelectionStunt.levelNo == 5)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox5;
            TimeLeft = 241;
        }

        //level 6
        if (LevelSelectionStunt.levelNo == 6)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox1;
            TimeLeft = 271;
        }

        //level 7
        if (LevelSelectionStunt.levelNo == 7)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox2;
            TimeLeft = 301;
        }

        //level 8
        if (LevelSelectionStunt.levelNo == 8)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox3;
            TimeLeft = 331;
        }

        //level 9
        if (LevelSelectionStunt.levelNo == 9)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox4;
            TimeLeft = 391;
        }

        //level 10
        if (LevelSelectionStunt.levelNo == 10)
        {
            player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
            Vector3 newRotation = transform.rotation.eulerAngles;
            newRotation.y = 0;
            player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            RenderSettings.skybox = skybox5;
            TimeLeft = 421;
        }
        //control
        if (PlayerPrefs.GetString("Control") == "Button")
        {
            // The stored values "Button", "Tilt" and "Steering" each set both RCC_Settings flags.
            // Any other value, including an unset key, which GetString returns as empty, leaves
            // both flags as they were.
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }

        if (PlayerPrefs.GetString("Control") == "Tilt")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }

        if (PlayerPrefs.GetString("Control") == "Steering")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
        }

        // TimeLeft is passed by value and the coroutine counts down its own copy, so the field
        // itself never changes. If no level branch matched, time is 0, the loop never runs and
        // TimeOver is set at once, which fails the level on the next Update.
        StartCoroutine(LevelTimeDisplay(TimeLeft));

        // Banners stay hidden during play; the pause and result screens show them again.
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.HideBannerTopRight();
    }

    void Update()
    {

        // Read every frame from the static DetectionStunt.coinsScore rather than updated on
        // change.
        myText[0].text = DetectionStunt.coinsScore.ToString();
        // The equality test hides the button right after the third ResetPosition press;
        // ResetPosition itself does not check the count.
        if (resetCount == 3)
        {
            resetButton.SetActive(false);
        }

        // resultPending is cleared on the first line of Completed and Failed, before their first
        // yield, so only one result coroutine starts even though Update polls every frame.
        // Completion is checked first, so if both flags are set in the same frame the level counts
        // as won.
        if (isCompleted == true && resultPending == true)
        {
            print("Completed");
            // The string overload finds the coroutine by method name, so renaming Completed or
            // Failed also requires changing these strings.
            StartCoroutine("Completed");
        }
        // Any one of three causes fails the level: the static isFailed, the countdown's TimeOver,
        // or DetectionStunt.chanceCount reaching 3 or more.
        if (isFailed == true || TimeOver == true || DetectionStunt.chanceCount > 2)
        {
            if (resultPending == true)
            {
                StartCoroutine("Failed");
            }
        }

    }

    /// <summary>
    /// Shows the completed panel one second after completion, writes the level's unlock key, adds
    /// the reward coins, requests ads and then nearly freezes time.
    /// </summary>
    IEnumerator Completed()
    {
        resultPending = false;
        // WaitForSeconds uses scaled time, so a pause during this second stretches the delay by
        // the same factor.
        yield return new WaitForSeconds(1);
        Panel[1].SetActive(true);

        //unlock level

        //level 1
        if (LevelSelectionStunt.levelNo == 1)
        {
            // Each level writes one key, "lv1" followed by its own digit, so finishing level 3
            // sets lv13 to 1. Only levels 1 to 9 have a key in this chain.
            PlayerPrefs.SetInt("lv11", 1);
        }

        //level 2
        if (LevelSelectionStunt.levelNo == 2)
        {
            PlayerPrefs.SetInt("lv12", 1);
        }

        //level 3
        if (LevelSelectionStunt.levelNo == 3)
        {
            PlayerPrefs.SetInt("lv13", 1);
        }

        //level 4
        if (LevelSelectionStunt.levelNo == 4)
        {
            PlayerPrefs.SetInt("lv14", 1);
        }

        //level 5
        if (LevelSelectionStunt.levelNo == 5)
        {
            PlayerPrefs.SetInt("lv15", 1);
        }

        //level 6
        if (LevelSelectionStunt.levelNo == 6)
        {
            PlayerPrefs.SetInt("lv16", 1);
        }
        //level 7
        if (LevelSelectionStunt.levelNo == 7)
        {
            PlayerPrefs.SetInt("lv17", 1);
        }

        //level 8
        if (LevelSelectionStunt.levelNo == 8)
        {
            PlayerPrefs.SetInt("lv18", 1);
        }

        //level 9
        if (LevelSelectionStunt.levelNo == 9)
        {
            PlayerPrefs.SetInt("lv19", 1);
        }

        #region Score System

        // rewardPending is true only for the first run of this coroutine in a scene, so the 3500
        // coins are added to TotalScore at most once per load. Example: a saved total of 1000
        // becomes 4500.
        if (rewardPending == true)
        {
            totalRewardCoins = 3500;
            // The text is set before the addition, so the panel shows the 3500 reward rather than
            // the new total.
            myText[2].text = totalRewardCoins.ToString();
            totalScore = totalScore + totalRewardCoins;
            PlayerPrefs.SetInt("TotalScore", totalScore);
            rewardPending = false;
        }

        #endregion

        // adPending is shared with Failed, so banners and the gameplay ad are requested at most
        // once per scene, whichever result panel comes first. Pause does not check it.
        if (adPending == true)
        {
            adPending = false;
            ADManager.Instance.ShowBannerTopLeft();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.GamePlay();
        }
        // 0.001 rather than 0 lets scaled time creep forward. A one-second WaitForSeconds would
        // then take about 1000 real seconds, so the countdown effectively stops.
        Time.timeScale = 0.001f;
    }

    /// <summary>
    /// Follows the same steps as Completed but waits 0.2 seconds, shows the failure panel and
    /// writes no unlock key or reward.
    /// </summary>
    IEnumerator Failed()
    {
        resultPending = false;
        yield return new WaitForSeconds(.2f);
        Panel[3].SetActive(true);
        if (adPending == true)
        {
            adPending = false;
            ADManager.Instance.ShowBannerTopLeft();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.GamePlay();
        }
        Time.timeScale = 0.001f;
    }

    /// <summary>
    /// Shows the pause panel and slows time to 0.001, which also stalls the countdown because its
    /// waits use scaled time. Every press requests the banners and the gameplay ad.
    /// </summary>
    public void Pause()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Panel[2].SetActive(true);
        Time.timeScale = 0.001f;
        ADManager.Instance.ShowBannerTopLeft();
        ADManager.Instance.ShowBannerTopRight();
        ADManager.Instance.GamePlay();
    }

    /// <summary>
    /// levelNo is static, so incrementing it and reloading this same scene makes Awake and Start
    /// set up the next level. Level 10 is the last one; after it, the level selection scene loads
    /// instead.
    /// </summary>
    public void Next()
    {
        if (LevelSelectionStunt.levelNo < 10) //max Level Count
        {
            audioSource.GetComponent<AudioSource>().PlayOneShot(click);
            LevelSelectionStunt.levelNo++;
            SceneManager.LoadScene("GamePlayStunt");
            // LoadScene finishes on the next frame, so these calls still run in the current scene.
            ADManager.Instance.HideBannerTopLeft();
            ADManager.Instance.HideBannerTopRight();
        }
        else
        {
            // Levels plays the click itself, so this branch does not play it a second time.
            Levels();
        }

    }

    /// <summary>
    /// Loads the level selection scene by name without changing Time.timeScale.
    /// </summary>
    public void Levels()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("LevelSelectionStunt");
    }

    public void Home()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Loads build index 0, the first scene in the build list.
        SceneManager.LoadScene(0);
    }

    public void Rate()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Opens the store listing through the platform's URL handler.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargame");
    }

    /// <summary>
    /// Reloads this scene so Start rebuilds the same level with a fresh timer, fresh guards and a
    /// zero reset count. The car's kinematic flag is cleared first.
    /// </summary>
    public void Replay()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        player[CarSelection.Counter].GetComponent<Rigidbody>().isKinematic = false;
        SceneManager.LoadScene("GamePlayStunt");
    }

    public void Resume()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Panel[2].SetActive(false);
        // Restores normal speed so the countdown and physics continue, then hides the banners
        // again for play.
        Time.timeScale = 1;
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.HideBannerTopRight();
    }

    /// <summary>
    /// Called through Invoke from ResetPosition half a second after a respawn, handing the car back
    /// to physics.
    /// </summary>
    void Delay()
    {
        player[CarSelection.Counter].GetComponent<Rigidbody>().isKinematic = false;
    }

    /// <summary>
    /// Moves the car to the respawn point for the current level and DetectionStunt.checkCount,
    /// holds it kinematic for 0.5 seconds and then releases it.
    /// </summary>
    public void ResetPosition()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Counted before the move; Update hides the reset button once this reaches 3.
        resetCount = resetCount + 1;
        // Full speed is set so the 0.5-second Invoke below and the physics run at normal pace even
        // if time had been slowed.
        Time.timeScale = 1;

        // checkCount picks the point. Below 1 the car goes to the start at (0, 1.8, 0), and 1 to 3
        // give a fixed position and yaw for each level. A count above 3 matches no branch, so the
        // car stays where it is but is still made kinematic briefly. Example: level 3 with
        // checkCount 2 puts the car at (-70.47, -4.755, 107.88) facing yaw 0.
        if (LevelSelectionStunt.levelNo == 1)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 50.18f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-22, 6.44f, 102.18f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 180;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-19.48f, 10.89f, 72.79f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 172.4f;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        // Level 2 and every later level use the same four-way choice on checkCount, each with its
        // own coordinates and yaw.
        if (LevelSelectionStunt.levelNo == 2)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-3.18f, -5.92f, 68.67f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-6.5f, -11.58f, 195.47f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 33.32f;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(7.48f, -10.74f, 214.29f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 37.08f;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        if (LevelSelectionStunt.levelNo == 3)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-9.5f, 1.522f, 59.02f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = -90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-70.47f, -4.755f, 107.88f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-68.06f, -3.72f, 178.88f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        if (LevelSelectionStunt.levelNo == 4)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(17.91726f, -4.24f, 91.8703f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-59.963f, -8.83f, 172.72f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = -90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-23.87f, -21.18f, 214.5f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        if (LevelSelectionStunt.levelNo == 5)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, -6.47f, 173.13f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 45;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-23.95142f, -17.27768f, 206.927f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = -90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(182.51f, -18.53f, 242.5393f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        if (LevelSelectionStunt.levelNo == 6)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, -6.38f, 173.4522f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = -90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(36.97448f, -13.39f, 144.3692f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(84.68544f, -14.44f, -85.57202f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        if (LevelSelectionStunt.levelNo == 7)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(23, -6.46f, 197.1741f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = -90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-119.2147f, -13.21f, 51.19971f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 180;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-11.63725f, 1.67f, 82.3f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        if (LevelSelectionStunt.levelNo == 8)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-126.47f, 4.29f, 94.76f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-71.5f, 7f, 8f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 180;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }


            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-123.15f, 21.83f, 77.49867f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        if (LevelSelectionStunt.levelNo == 9)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-141.15f, 3.96f, 89.91f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 180;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-75.29f, 3.505775f, -258.27f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = -90;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-190, 34f, -104f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        if (LevelSelectionStunt.levelNo == 10)
        {
            if (DetectionStunt.checkCount < 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(0, 1.8f, 0);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 0;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 1)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-127.6732f, 4.1f, 93.95f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 180;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 2)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-169.2655f, 6.89f, 181.3934f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 5;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }

            if (DetectionStunt.checkCount == 3)
            {
                player[CarSelection.Counter].transform.position = new Vector3(-174.89f, 21.86f, 295.78f);
                Vector3 newRotation = transform.rotation.eulerAngles;
                newRotation.y = 5;
                player[CarSelection.Counter].transform.rotation = Quaternion.Euler(newRotation);
            }
        }

        // While kinematic, the body is not moved by physics, so the car stays exactly where it was
        // placed until Delay runs.
        player[CarSelection.Counter].GetComponent<Rigidbody>().isKinematic = true;
        // Invoke looks the method up by name and waits in scaled time; with timeScale set to 1
        // above, Delay runs 0.5 seconds later.
        Invoke("Delay", .5f);
    }

    /// <summary>
    /// Counts down one second per tick, writing "MM:SS" to myText[1], and sets TimeOver when it
    /// finishes.
    /// </summary>
    public IEnumerator LevelTimeDisplay(int time)
    {
        // Minutes are tracked separately from seconds and drop by one each time the remaining
        // count crosses a multiple of 60. Example: time 121 starts minute at 2; after the tick to
        // 119 it becomes 1, so 120 shows as "02:00" and 119 as "01:59".
        int minute = time / 60;
        // The last pass shows "00:00" and then waits one more second, so a run of 91 sets TimeOver
        // 91 seconds after Start.
        while (time > 0)
        {
            time--;
            if ((time % 60) == 59)
                minute--;
            if (time >= 60)
            {
                // The seconds field is time minus its whole minutes, which is time % 60. At 75 it
                // is 15, shown as "01:15"; at 65 it is 5, padded to "01:05".
                if ((time - ((time / 60) * 60)) > 9)
                    myText[1].text = "0" + minute + ":" + (time - ((time / 60) * 60)).ToString();

                else
                    myText[1].text = "0" + minute + ":0" + (time - ((time / 60) * 60)).ToString();

            }
            else
            {
                // Below 60 the raw count is shown as the seconds field.
                if (time > 9)
                    myText[1].text = "0" + minute + ":" + time.ToString();

                else
                    myText[1].text = "0" + minute + ":0" + time.ToString();

            }
            // The wait runs in scaled time, so the countdown stalls while the pause or result
            // screen holds timeScale at 0.001.
            yield return new WaitForSeconds(1f);
        }
        // This line is the only place the flag is set. Update reads it on the next frame and
        // starts Failed unless a result has already begun.
        TimeOver = true;
    }
}
