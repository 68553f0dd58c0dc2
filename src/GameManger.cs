/*
 * Runs one timed driving level. Awake turns on the chosen car and finds it by the Player tag.
 * Start reads the saved control mode, puts that car at the level's start pose, shows the level
 * object and sky, and starts the countdown coroutine. Update checks static flags from other
 * classes each frame: DropPoint.detectDropPoint leads to a win, and Accident.trafficAccident or
 * the expired clock leads to a fail; either outcome slows time to 0.01 and shows a panel. A win
 * adds coins to the saved TotalScore and, for levels 1 to 9, marks the level done in PlayerPrefs.
 * Button handlers pause, resume, leave or reload the scene, and reset moves the car back through a
 * list of poses using ResetPosition.counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Progress that outlives the scene is kept in PlayerPrefs and in static fields of CityLevels,
/// CarSelection, DropPoint, Accident and ResetPosition. This class reads those fields and clears
/// DropPoint.detectDropPoint, Accident.trafficAccident and ResetPosition.counter as it goes.
/// </summary>
public class GameManger : MonoBehaviour
{
    /// <summary>
    /// The active car. Awake replaces any inspector value with the object tagged Player, and every
    /// pose change in Start and reset goes through this reference, so it must be found before Start
    /// runs.
    /// </summary>
    public GameObject player2;
    public AudioClip click;
    /// <summary>
    /// Found by the name Click in Start. Every button handler gets its AudioSource to play the
    /// click clip, so the scene needs an active object with that name and that component when Start
    /// runs.
    /// </summary>
    GameObject audioSource;
    /// <summary>
    /// On-screen driving controls. complete, fail and pasue hide them, and only resume shows them
    /// again.
    /// </summary>
    public GameObject rccButtons;
    /// <summary>
    /// Level root objects. Start activates only the one that matches CityLevels.levelNo and never
    /// deactivates the others, so any left active in the scene stay active.
    /// </summary>
    public GameObject lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9,lv10;
    public GameObject completePanel, failPanel,pasuePanel;
    /// <summary>
    /// Car variants, one for each CarSelection.Counter value from 0 to 4. Awake activates the
    /// selected one and deactivates the other four.
    /// </summary>
    public GameObject car1, car2, car3, car4,car5;
    /// <summary>
    /// Counts reset calls in this scene. It starts at 0 on each scene load, and Update hides the
    /// reset button once it reaches 3.
    /// </summary>
    int resetCount;
    public GameObject resetButton;
    /// <summary>
    /// Sky materials. Levels 1 to 5 use skybox1 to skybox5, and levels 6 to 10 use the same five
    /// again in the same order.
    /// </summary>
    public Material skybox1,skybox2,skybox3,skybox4,skybox5;
    /// <summary>
    /// adPending limits the end-of-level ad calls. lvComplete blocks the time-out fail and drives
    /// the unlock writes in Update. TimeOver is set only by LevelTimeDisplay when the count reaches
    /// zero.
    /// </summary>
    bool adPending = true,lvComplete,TimeOver;
    public Text TimeDisplay;
    /// <summary>
    /// Level time limit in whole seconds. Start picks it from the level number and passes it once
    /// to LevelTimeDisplay; it stays 0 when no level matches.
    /// </summary>
    int targetTime;
    /// <summary>
    /// Coins granted for a win. complete sets it to 3500 and shows it in LevelScore.
    /// </summary>
    int totalRewardCoins;
    public Text LevelScore;
    /// <summary>
    /// Running coin total. Start reads it from the TotalScore key, and complete writes it back
    /// after adding the win reward.
    /// </summary>
    int totalScore;
    /// <summary>
    /// Makes the win reward a one-time grant, because Update can start several complete coroutines
    /// before the drop-point flag is cleared.
    /// </summary>
    bool rewardPending=true;
    #region Singleton

    /// <summary>
    /// Assigned in Start, not Awake, so Instance stays null until this object's Start has run.
    /// </summary>
    private static GameManger instance;
    public static GameManger Instance
    {
        get { return instance; }
    }

    #endregion

    /// <summary>
    /// Runs before Start, so the chosen car is already active and stored in player2 when Start
    /// moves it. If Counter is 1 to 4 but that car's unlock key does not hold 1, no branch runs,
    /// and all five cars keep the active states the scene gave them.
    /// </summary>
    void Awake()
    {
        if (CarSelection.Counter == 0)
        {
            // Counter 0 has no unlock check, so car1 can always be selected.
            car1.SetActive(true);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
        }
        // Cars 2 to 5 need two things: a matching counter and an unlock value of exactly 1 under
        // their own PlayerPrefs key.
        if (CarSelection.Counter == 1 && PlayerPrefs.GetInt("car2") == 1)
        {
            car2.SetActive(true);
            car1.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
        }
        if (CarSelection.Counter == 2 && PlayerPrefs.GetInt("car3") == 1)
        {
            car3.SetActive(true);
            car2.SetActive(false);
            car1.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
        }
        if (CarSelection.Counter == 3 && PlayerPrefs.GetInt("car4") == 1)
        {
            car4.SetActive(true);
            car2.SetActive(false);
            car3.SetActive(false);
            car1.SetActive(false);
            car5.SetActive(false);
        }
        if (CarSelection.Counter == 4 && PlayerPrefs.GetInt("car5") == 1)
        {
            car5.SetActive(true);
            car2.SetActive(false);
            car3.SetActive(false);
            car1.SetActive(false);
            car4.SetActive(false);
        }
        // FindGameObjectWithTag finds only active objects. Running it after the activation above
        // therefore returns the car turned on here, as long as no other active object carries the
        // Player tag.
        player2 = GameObject.FindGameObjectWithTag("Player");
    }
    void Start()
    {
        instance = this;
        TimeOver = false;
        adPending = true;
        // timeScale is global and carries over when a scene loads. complete, fail and pasue leave
        // it at 0.01, and restart reloads without changing it, so this line puts play back at
        // normal speed.
        Time.timeScale = 1;
        audioSource = GameObject.Find("Click");
        // GetInt returns 0 when TotalScore has never been saved, so the first win starts the total
        // from 0, for example 0 + 3500.
        totalScore = PlayerPrefs.GetInt("TotalScore");

        // The saved Control string chooses the steering input for the shared RCC settings. A value
        // other than Button, Tilt or Steering leaves both flags as they were before this scene.
        if (PlayerPrefs.GetString("Control") == "Button")
        {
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

        // Each level sets the start pose, the level object, the time limit in seconds and the sky.
        // The yaw is built from this manager's own rotation with only y replaced, so the x and z
        // tilt of this object carry over to the car. A levelNo outside 1–10 leaves targetTime at
        // 0, and the clock ends at once.
        if (CityLevels.levelNo == 1)///level 1
        {
            player2.transform.position = new Vector3(103.3321f, 1.759f, 37.14f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 180f;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv1.SetActive(true);
            // A 40-second limit first shows 00:39, because the countdown subtracts one before it
            // draws.
            targetTime = 40;
            RenderSettings.skybox = skybox1;
        }
        if (CityLevels.levelNo == 2)///level 2
        {
            player2.transform.position = new Vector3(23f, 2.02f, 36.33f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 180f;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv2.SetActive(true);
            targetTime = 65;
            RenderSettings.skybox = skybox2;
        }

        if (CityLevels.levelNo == 3)///level 3
        {
            player2.transform.position = new Vector3(-126.85f, 2.73f, 44.56f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 180f;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv3.SetActive(true);
            targetTime = 80;
            RenderSettings.skybox = skybox3;
        }

        if (CityLevels.levelNo == 4)///level 4
        {
            player2.transform.position = new Vector3(-482.62f, 19.42f, -59.94f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 90f;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv4.SetActive(true);
            // 110 seconds gives a starting minute of 1, and 01:49 is the first value shown.
            targetTime = 110;
            RenderSettings.skybox = skybox4;
        }
        if (CityLevels.levelNo == 5)///level 5
        {
            player2.transform.position = new Vector3(-36.36f, 2.66f, -88.19f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 180f;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv5.SetActive(true);
            targetTime = 130;
            RenderSettings.skybox = skybox5;
        }
        if (CityLevels.levelNo == 6)///level 6
        {
            player2.transform.position = new Vector3(-364.33f, 19.4f, -310.59f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 90f;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv6.SetActive(true);
            targetTime = 170;
            RenderSettings.skybox = skybox1;
        }
        if (CityLevels.levelNo == 7)///level 7
        {
            player2.transform.position = new Vector3(-25.1f, 19.37f, -344.88f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 90f;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv7.SetActive(true);
            targetTime = 190;
            RenderSettings.skybox = skybox2;
        }

        if (CityLevels.levelNo == 8)///level 8
        {
            player2.transform.position = new Vector3(-613.55f, 19.38f, -537.84f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 90;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv8.SetActive(true);
            targetTime = 190;
            RenderSettings.skybox = skybox3;
        }
        if (CityLevels.levelNo == 9)///level 9
        {
            player2.transform.position = new Vector3(-24.67f, 19.39f, -627.35f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 90;
            player2.transform.rotation = Quaternion.Euler(rot);
            lv9.SetActive(true);
            targetTime = 250;
            RenderSettings.skybox = skybox4;
        }

        if (CityLevels.levelNo == 10)///level 10
        {
            player2.transform.position = new Vector3(-24.92f, 19.33f, -873.7146f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 90;
            player2.transform.rotation = Quaternion.Euler(rot);

            lv10.SetActive(true);
            // 280 is the largest limit here, which keeps the minute digit at 4 or below for the
            // fixed leading zero in LevelTimeDisplay.
            targetTime = 280;
            RenderSettings.skybox = skybox5;
        }

        // The countdown starts after targetTime has been chosen. With 0, the loop body is skipped
        // and the level fails right away.
        StartCoroutine(LevelTimeDisplay(targetTime));
        // Banners stay hidden during play. complete, fail and pasue show them again, and resume
        // hides them.
        ADManager.Instance.HideBannerTopLeft();
        
        ADManager.Instance.HideBannerTopRight();
    }
    void Update()
    {
        // This check runs every frame rather than inside reset, so the button disappears on the
        // frame after the third reset. Nothing in this class shows it again during the scene.
        if (resetCount == 3)
        {
            resetButton.SetActive(false);
        }
        // This check runs every frame while the flag is set. complete() only clears the flag after
        // its one-second wait, so another coroutine starts on each frame until then. The
        // rewardPending and adPending guards keep coins and ads to one grant each.
        if (DropPoint.detectDropPoint)
        {
            // The string form finds the coroutine by method name at run time. Renaming complete
            // would therefore stop this call from working without any compile error.
            StartCoroutine("complete");
        }

        // Same pattern as above. TimeOver is never cleared after it is set, so once the clock runs
        // out a new fail coroutine starts on every frame, unless the level is already won. Only
        // the adPending flag limits the ad calls to one time.
        if ((TimeOver == true && lvComplete == false) || Accident.trafficAccident == true)
        {
            // Like the call above, this looks up the method by its name at run time, so fail must
            // keep that exact name.
            StartCoroutine("fail");
        }

        // This block runs every frame once the level is won and rewrites the same key each time.
        // Only levels 1 to 9 have a key here, so a level 10 win writes no lv key.
        if(lvComplete==true)
        {
            if(CityLevels.levelNo==1)
            {
                PlayerPrefs.SetInt("lv1",1);
            }
            if (CityLevels.levelNo == 2)
            {
                PlayerPrefs.SetInt("lv2", 1);
            }
            if (CityLevels.levelNo == 3)
            {
                PlayerPrefs.SetInt("lv3", 1);
            }
            if (CityLevels.levelNo == 4)
            {
                PlayerPrefs.SetInt("lv4", 1);
            }
            if (CityLevels.levelNo == 5)
            {
                PlayerPrefs.SetInt("lv5", 1);
            }
            if (CityLevels.levelNo == 6)
            {
                PlayerPrefs.SetInt("lv6", 1);
            }
            if (CityLevels.levelNo == 7)
            {
                PlayerPrefs.SetInt("lv7", 1);
            }
            if (CityLevels.levelNo == 8)
            {
                PlayerPrefs.SetInt("lv8", 1);
            }
            if (CityLevels.levelNo == 9)
            {
                PlayerPrefs.SetInt("lv9", 1);
            }
        }
    }
    IEnumerator complete()
    {
        // The one-second wait uses scaled time. lvComplete and the panel only change after it
        // ends.
        yield return new WaitForSeconds(1f);
        rccButtons.SetActive(false);
        lvComplete = true;
        completePanel.SetActive(true);
        // Static fields outlive the scene. Clearing the flag here stops new complete coroutines
        // and keeps the next scene from starting already won.
        DropPoint.detectDropPoint = false;
        // Using 0.01 rather than 0 keeps physics and scaled timers moving at one hundredth speed.
        // The countdown still runs, but each shown second takes about 100 real seconds.
        Time.timeScale = 0.01f;
        if (rewardPending)
        {
            // Each win pays a flat 3500. For example, a saved total of 7000 becomes 10500 and
            // LevelScore shows 3500.
            totalRewardCoins = 3500;
            LevelScore.text = totalRewardCoins.ToString();
            totalScore = totalScore + totalRewardCoins;
            PlayerPrefs.SetInt("TotalScore", totalScore);
            rewardPending = false;
        }
        // The adPending flag is shared with fail(), so only the first of win or fail in a scene
        // shows the banners and calls GamePlay.
        if (adPending==true)
        {
            ADManager.Instance.ShowBannerTopLeft();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.GamePlay();
             adPending = false;
        }
 }
    IEnumerator fail()
    {
        // The fail panel opens whatever lvComplete holds, because Update starts this coroutine on
        // an accident even after a win.
        yield return new WaitForSeconds(1f);
        rccButtons.SetActive(false);
        failPanel.SetActive(true);
        Time.timeScale = 0.01f;
        // Clearing the static accident flag stops the accident check in Update from starting more
        // fail coroutines. It also keeps the flag from carrying into the next scene.
        Accident.trafficAccident = false;
        if (adPending == true)
        {
            ADManager.Instance.ShowBannerTopLeft();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.GamePlay();
            adPending = false;
        }
    }

    /// <summary>
    /// Pausing calls the ad methods on every press, with no adPending check. Setting timeScale to
    /// 0.01 slows the countdown instead of stopping it, and resume sets it back to 1.
    /// </summary>
    public void pasue()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        pasuePanel.SetActive(true);
        rccButtons.SetActive(false);
        ADManager.Instance.ShowBannerTopLeft();
        ADManager.Instance.ShowBannerTopRight();
        ADManager.Instance.GamePlay();
        Time.timeScale = 0.01f;
    }
    public void next()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Speed is restored before the load, because timeScale would otherwise carry 0.01 into the
        // selection scene.
        Time.timeScale = 1f;
        SceneManager.LoadScene("City Level Selection");
    }

    public void restart()
    {
        // timeScale is not changed here. The reloaded scene's Start sets it back to 1 and resets
        // every instance field, including resetCount and the reward and ad flags.
        SceneManager.LoadScene("Gameplay");
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
    }

    public void home()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Time.timeScale = 1f;
        // Index 0 is the first scene in the build list.
        SceneManager.LoadScene(0);
    }
    public void resume()
    {
        // Undoes pasue step by step: normal speed, pause panel off, driving controls on, banners
        // hidden.
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Time.timeScale = 1f;
        pasuePanel.SetActive(false);
        rccButtons.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.HideBannerTopRight();
    }
    public void rate()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Hands the store page address to the platform, which opens it outside the game.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
    public void reset()
    {
        // Each call counts toward the three-use limit, even when no branch below matches and the
        // car does not move. Level 1 always returns to its start pose. Every other level treats
        // ResetPosition.counter as an index into a fixed list of poses: it moves the car to the
        // pose for the current value and lowers the counter by one. Repeated calls therefore step
        // the car back one pose at a time until the pose at counter 1 sets the counter to 0.
        resetCount++;
        if (CityLevels.levelNo == 1)///level 1
        {
            player2.transform.position = new Vector3(103.3321f, 1.759f, 37.14f);
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = 180f;
            player2.transform.rotation = Quaternion.Euler(rot);
        }
        if (CityLevels.levelNo == 2)///level 2
        {
            // The branches are tested in ascending order. After one matches and lowers the
            // counter, no later branch in the same call can match the new value. If the order were
            // reversed, a single call would fall through every branch back to the start pose.
            if (ResetPosition.counter == 1)
            {
                player2.transform.position = new Vector3(23f, 2.02f, 36.33f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            // For example, with counter 2 the car goes to (23, 1.08, -3.08) and the counter
            // becomes 1. The next call uses the start pose and sets 0, and calls after that match
            // nothing in level 2.
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(23f, 1.08f, -3.08f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
        }

        if (CityLevels.levelNo == 3)///level 3
        {
            if (ResetPosition.counter == 1)
            {
                player2.transform.position = new Vector3(-126.85f, 2.73f, 44.56f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(-126.85f, 1.78f, 4.69f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
            // Level 3 takes counter values 1 to 3. A higher value matches no branch, so the call
            // only adds to resetCount.
            if (ResetPosition.counter == 3)
            {
                player2.transform.position = new Vector3(-126.85f, 1.78f, -50.44f);
                Vector3 rot = transform.rotation.eulerAngles;
                // A yaw of -90 points the same way as 270. As in Start, x and z tilt come from
                // this manager's own rotation.
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 2;
            }
        }

        if (CityLevels.levelNo == 4) ///level 4
        {
            if (ResetPosition.counter == 1)
            {
                player2.transform.position = new Vector3(-482.62f, 19.42f, -59.94f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(-426.45f, 18.02f, -59.9f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
            if (ResetPosition.counter == 3)
            {
                player2.transform.position = new Vector3(-345.92f, 7.69f, -60.36f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 2;
            }
            if (ResetPosition.counter == 4)
            {
                player2.transform.position = new Vector3(-346.69f, 11.3f, -3.06f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 3;
            }
        }
       if (CityLevels.levelNo == 5) ///level 5
        {
            if (ResetPosition.counter == 1)
            {
                // The counter-1 pose uses Start's x and z but a y of 1.73 instead of 2.66.
                player2.transform.position = new Vector3(-36.36f, 1.73f, -88.19f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(-36.36f, 1.73f, -129.1f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
            if (ResetPosition.counter == 3)
            {
                player2.transform.position = new Vector3(-35.86f, 1.89f, -183.2f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 2;
            }
            if (ResetPosition.counter == 4)
            {
                player2.transform.position = new Vector3(-89.4f, 1.89f, -183.2f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 3;
            }
            if (ResetPosition.counter == 5)
            {
                player2.transform.position = new Vector3(-129.42f, 1.09f, -183.2f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 4;
            }
        }

        if (CityLevels.levelNo == 6) ///level 6
        {
            if (ResetPosition.counter == 1)
            {
                // For levels 6 to 10, the counter-1 pose keeps Start's x and z with a slightly
                // lower y, for example 18.54 here against 19.4 in Start.
                player2.transform.position = new Vector3(-364.33f, 18.54f, -310.59f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(-308.3f, 17.95f, -310.59f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
            if (ResetPosition.counter == 3)
            {
                player2.transform.position = new Vector3(-227.54f, 7.7f, -312.19f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 2;
            }
            if (ResetPosition.counter == 4)
            {
                player2.transform.position = new Vector3(-229.11f, 11.26f, -254.06f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 3;
            }
            if (ResetPosition.counter == 5)
            {
                player2.transform.position = new Vector3(-173.9f, 13.68f, -254.06f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 4;
            }
            if (ResetPosition.counter == 6)
            {
                player2.transform.position = new Vector3(-174.87f, 13.68f, -294.6f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 5;
            }
            if (ResetPosition.counter == 7)
            {
                player2.transform.position = new Vector3(-174.87f, 13.68f, -347.8f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 6;
            }
        }

        // Level 7 takes counter values 1 to 9; from 9, nine calls would be needed to reach the
        // start pose.
        if (CityLevels.levelNo == 7)///level 7
        {
            if (ResetPosition.counter == 1)
            {
                player2.transform.position = new Vector3(-25.1f, 18.52f, -344.88f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(30.76f, 18.02f, -345.3511f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
            if (ResetPosition.counter == 3)
            {
                player2.transform.position = new Vector3(112.22f, 7.73f, -347.04f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 2;
            }
            if (ResetPosition.counter == 4)
            {
                player2.transform.position = new Vector3(110.6f, 11.22f, -287.96f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 3;
            }
            if (ResetPosition.counter == 5)
            {
                player2.transform.position = new Vector3(165.62f, 13.69f, -287.46f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 4;
            }
            if (ResetPosition.counter == 6)
            {
                player2.transform.position = new Vector3(165.07f, 13.69f, -327.96f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 5;
            }
            if (ResetPosition.counter == 7)
            {
                player2.transform.position = new Vector3(164.79f, 13.71f, -382.46f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 6;
            }
            if (ResetPosition.counter == 8)
            {
                player2.transform.position = new Vector3(110.78f, 13.71f, -381.43f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 7;
            }
            if (ResetPosition.counter == 9)
            {
                player2.transform.position = new Vector3(71.39f, 13.71f, -381.08f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 8;
            }
        }

        if (CityLevels.levelNo == 8)///level 8
        {
            if (ResetPosition.counter == 1)
            {
                player2.transform.position = new Vector3(-613.55f, 18.51f, -537.84f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(-556.99f, 17.94f, -538.14f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
            if (ResetPosition.counter == 3)
            {
                player2.transform.position = new Vector3(-476.79f, 7.72f, -540.66f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 2;
            }
            if (ResetPosition.counter == 4)
            {
                player2.transform.position = new Vector3(-478.21f, 11.18f, -481.31f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 3;
            }
            if (ResetPosition.counter == 5)
            {
                player2.transform.position = new Vector3(-424.28f, 13.29f, -480.67f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 4;
            }
            if (ResetPosition.counter == 6)
            {
                player2.transform.position = new Vector3(-369.84f, 12.91f, -481.33f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 5;
            }
            if (ResetPosition.counter == 7)
            {
                player2.transform.position = new Vector3(-287.14f, 2.52f, -483.35f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 6;
            }
            if (ResetPosition.counter == 8)
            {
                player2.transform.position = new Vector3(-289.22f, 6.01f, -424.58f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 7;
            }
        }

        // Level 9 takes counter values 1 to 17. A higher value matches no branch, so the call only
        // counts toward the limit.
        if (CityLevels.levelNo == 9)///level 9
        {
            if (ResetPosition.counter == 1)
            {
                player2.transform.position = new Vector3(-24.67f, 18.58f, -627.35f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(31.34f, 17.91f, -627.63f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
            if (ResetPosition.counter == 3)
            {
                player2.transform.position = new Vector3(112.06f, 7.71f, -629.58f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 2;
            }
            if (ResetPosition.counter == 4)
            {
                player2.transform.position = new Vector3(110.11f, 11.26f, -570.61f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 3;
            }
            if (ResetPosition.counter == 5)
            {
                player2.transform.position = new Vector3(165.46f, 13.67f, -570.15f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 4;
            }
            if (ResetPosition.counter == 6)
            {
                player2.transform.position = new Vector3(164.95f, 13.67f, -610.7f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 5;
            }
            if (ResetPosition.counter == 7)
            {
                player2.transform.position = new Vector3(164.88f, 13.65f, -664.77f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 6;
            }
            if (ResetPosition.counter == 8)
            {
                player2.transform.position = new Vector3(110.73f, 13.65f, -663.62f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 7;
            }
            if (ResetPosition.counter == 9)
            {
                player2.transform.position = new Vector3(70.15f, 13.65f, -663.62f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 8;
            }
            if (ResetPosition.counter == 10)
            {
                player2.transform.position = new Vector3(31.31f, 13.84f, -663.45f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 9;
            }
            if (ResetPosition.counter == 11)
            {
                player2.transform.position = new Vector3(-23.48f, 13.21f, -662.6039f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 10;
            }
            if (ResetPosition.counter == 12)
            {
                player2.transform.position = new Vector3(-104.55f, 2.86f, -660.06f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 11;
            }
            if (ResetPosition.counter == 13)
            {
                player2.transform.position = new Vector3(-102.88f, 6.39f, -719.09f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 12;
            }
            if (ResetPosition.counter == 14)
            {
                player2.transform.position = new Vector3(-158.04f, 8.33f, -719.09f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 13;
            }
            if (ResetPosition.counter == 15)
            {
                player2.transform.position = new Vector3(-214.2f, 7.65f, -718.08f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 14;
            }
            if (ResetPosition.counter == 16)
            {
                player2.transform.position = new Vector3(-294.73f, -2.75f, -715.99f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 15;
            }
            if (ResetPosition.counter == 17)
            {
                player2.transform.position = new Vector3(-293.58f, 0.84f, -774.8f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 16;
            }
        }
        // Level 10 has the longest list, counter values 1 to 22. Starting from 22, twenty-two
        // calls would be needed to reach the start pose, but the reset button hides after three.
        if (CityLevels.levelNo == 10)///level 10
        {
            if (ResetPosition.counter == 1)
            {
                player2.transform.position = new Vector3(-24.92f, 18.57f, -873.7146f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 0;
            }
            if (ResetPosition.counter == 2)
            {
                player2.transform.position = new Vector3(29.87f, 18.17f, -874.02f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 1;
            }
            if (ResetPosition.counter == 3)
            {
                player2.transform.position = new Vector3(112.11f, 7.68f, -875.8f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 2;
            }
            if (ResetPosition.counter == 4)
            {
                player2.transform.position = new Vector3(111.04f, 11.25f, -817.09f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 3;
            }
            if (ResetPosition.counter == 5)
            {
                player2.transform.position = new Vector3(165.35f, 13.66f, -817.63f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 4;
            }
            if (ResetPosition.counter == 6)
            {
                player2.transform.position = new Vector3(164.8f, 13.66f, -857.01f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 5;
            }
            if (ResetPosition.counter == 7)
            {
                player2.transform.position = new Vector3(164.65f, 13.7f, -911.5319f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 6;
            }
            if (ResetPosition.counter == 8)
            {
                player2.transform.position = new Vector3(111.11f, 13.7f, -910.3f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 7;
            }
            if (ResetPosition.counter == 9)
            {
                player2.transform.position = new Vector3(70.6f, 13.7f, -910.3f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 8;
            }
            if (ResetPosition.counter == 10)
            {
                player2.transform.position = new Vector3(32.2f, 13.9f, -909.87f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 9;
            }
            if (ResetPosition.counter == 11)
            {
                player2.transform.position = new Vector3(-22.58f, 13.18f, -909.2f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 10;
            }
            if (ResetPosition.counter == 12)
            {
                player2.transform.position = new Vector3(-104.57f, 2.85f, -906.51f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 11;
            }
            if (ResetPosition.counter == 13)
            {
                player2.transform.position = new Vector3(-102.84f, 6.46f, -965.83f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 12;
            }
            if (ResetPosition.counter == 14)
            {
                player2.transform.position = new Vector3(-156.61f, 8.34f, -965.83f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 13;
            }
            if (ResetPosition.counter == 15)
            {
                player2.transform.position = new Vector3(-212.36f, 7.76f, -964.71f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 14;
            }
            if (ResetPosition.counter == 16)
            {
                player2.transform.position = new Vector3(-294.37f, -2.7f, -961.4321f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 180f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 15;
            }
            if (ResetPosition.counter == 17)
            {
                player2.transform.position = new Vector3(-293.06f, 0.83f, -1022f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 16;
            }
            if (ResetPosition.counter == 18)
            {
                player2.transform.position = new Vector3(-347.58f, 3.21f, -1021.24f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 17;
            }
            if (ResetPosition.counter == 19)
            {
                player2.transform.position = new Vector3(-387.81f, 3.21f, -1021.24f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = -90f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 18;
            }
            if (ResetPosition.counter == 20)
            {
                player2.transform.position = new Vector3(-442.28f, 3.21f, -1022.27f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 19;
            }
            if (ResetPosition.counter == 21)
            {
                player2.transform.position = new Vector3(-442.68f, 3.21f, -968.45f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 20;
            }
            if (ResetPosition.counter == 22)
            {
                player2.transform.position = new Vector3(-442.68f, 3.21f, -929.6f);
                Vector3 rot = transform.rotation.eulerAngles;
                rot.y = 0f;
                player2.transform.rotation = Quaternion.Euler(rot);
                ResetPosition.counter = 21;
            }
        }
    }
    /// <summary>
    /// Counts down whole seconds from time, writes MM:SS into TimeDisplay once per second of scaled
    /// time, and then sets TimeOver. minute is tracked apart from time; it starts as time / 60 and
    /// drops by one each time the seconds part wraps to 59.
    /// </summary>
    public IEnumerator LevelTimeDisplay(int time)
    {
        // Integer division drops the remainder. For example, 110 / 60 gives 1 and 40 / 60 gives 0.
        int minute = time / 60;
        while (time > 0)
        {
            // Because time is lowered before drawing, the starting value is never shown. With 110,
            // the first value is 01:49, and the loop still runs 110 times before TimeOver is set.
            time--;
            // A remainder of 59 marks the step from a whole minute to the one below. For example,
            // going from 60 to 59 drops minute from 1 to 0, and going from 120 to 119 drops it
            // from 2 to 1.
            if (time % 60 == 59)
                minute--;
            // Both branches show the same seconds value, because below 60 time already is its own
            // remainder. The split only changes how that value is written.
            if (time >= 60)
            {
                // time - (time / 60 * 60) is time modulo 60 using integer division, for example
                // 109 - 60 = 49. Remainders of 9 or less get an extra 0, so 65 shows as 01:05. The
                // leading 0 before minute is fixed, so the display stays at two minute digits only
                // while minute is below 10.
                if (time - (time / 60 * 60) > 9)
                    TimeDisplay.text = "0" + minute + ":" + (time - ((time / 60) * 60)).ToString();
                else
                    TimeDisplay.text = "0" + minute + ":0" + (time - ((time / 60) * 60)).ToString();
            }
            else
            {
                // When time is under 60, minute has already dropped to 0, so 9 remaining seconds
                // show as 00:09.
                if (time > 9)
                    TimeDisplay.text = "0" + minute + ":" + time.ToString();
                else
                    TimeDisplay.text = "0" + minute + ":0" + time.ToString();
            }
            // The wait uses scaled time. After complete, fail or pasue set timeScale to 0.01, each
            // step takes about 100 real seconds, so the clock nearly stops behind the panels until
            // timeScale returns to 1.
            yield return new WaitForSeconds(1f);
        }
        // The last loop pass has already drawn 00:00. This line also covers a starting time of 0,
        // where the loop never runs.
        TimeDisplay.text = "00:00";
        // This flag is the only link from the clock to the outcome. Update reads it on the
        // following frames and starts fail unless lvComplete is already set.
        TimeOver = true;
    }
}
