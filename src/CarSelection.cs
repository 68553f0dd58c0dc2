/*
 * Drives a five-car selection screen that redraws the shown car, its detail panel and the lock,
 * buy and arrow buttons every frame from the static Counter (0 to 4) and the PlayerPrefs keys
 * "car2" to "car5". The arrow handlers only move Counter. btn_buy spends "TotalScore" coins and
 * sets the car's key to 1, and Update shows the change on its next frame. Car 1 (Counter 0) has no
 * key and always shows as unlocked. A finished rewarded ad also adds 1000 coins to "TotalScore".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CarSelection : MonoBehaviour
{
    
    [Header("Cars")]
    [SerializeField] public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
    /// <summary>
    /// Index of the car on show: 0 is car1 and 4 is car5. It is static, so other code can read it
    /// without a reference to this component, and Start resets it to 0 each time the scene opens.
    /// </summary>
    public static int Counter;

    [Space(5)]
    [Header("Cars Details")]
    [SerializeField] public GameObject car1Details;
    public GameObject car2Details;
    public GameObject car3Details;
    public GameObject car4Details;
    public GameObject car5Details;

    [Space(5)]
    [Header("Buttons")]
    [SerializeField] public GameObject locked;
    public GameObject unlockd;
    public GameObject buy;
    public GameObject btnNext;
    public GameObject LeftArrow;
    public GameObject RightArrow;

    [Space(5)]
    [Header("Panels")]
    [SerializeField] public GameObject interNotAvailable;
    public GameObject pleaseSeeCompleteAdd;
    public GameObject errorToloadAdd;
    public GameObject unAableToPurchase;
    public GameObject purchasesccessfully;
    public GameObject purchasesPanel;

    [Space(5)]
    [Header("Others")]
    [SerializeField] public Text TotalCoins;
    public AudioClip click;
    /// <summary>
    /// Scene object named "Click" whose AudioSource plays the click in each button handler. It is
    /// found by name in Start, so the scene needs an object with that name and an AudioSource
    /// before any button is pressed.
    /// </summary>
    GameObject audioSource;
    int Total;
    int seeAdd;
    static CarSelection instance;
    /// <summary>
    /// Returns null until Start has run, and afterwards the most recently started CarSelection.
    /// </summary>
    public static CarSelection Instance{get{return instance;}}
    void Start()
    {
        instance = this;
        

        // Sets time back to normal speed in case an earlier scene changed it. The two-second wait
        // in purchaseSuccess counts scaled time and depends on this.
        Time.timeScale = 1;
        // The screen always opens on car1. carNext is cleared so that it only reads true after
        // next() is pressed on this screen.
        Counter = 0;
        carNext = false;
        audioSource = GameObject.Find("Click");
        if (Counter == 0)
        {
            car1.SetActive(true);
            car1Details.SetActive(true);
            car2Details.SetActive(false);
            car3Details.SetActive(false);
            car4Details.SetActive(false);
            car5Details.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
            unlockd.SetActive(true);
            locked.SetActive(false);
            buy.SetActive(false);
            LeftArrow.SetActive(false);
            RightArrow.SetActive(true);
            btnNext.SetActive(true);
        }
    }
    void Update()
    {
        // Reads the coin balance again each frame, so purchases and ad rewards show up without a
        // separate refresh call. GetInt returns 0 when the key has never been set.
        Total = PlayerPrefs.GetInt("TotalScore");
        print(Total);
        TotalCoins.text = Total.ToString();
        if (Counter == 0)
        {
            car1.SetActive(true);
            car1Details.SetActive(true);
            car2Details.SetActive(false);
            car3Details.SetActive(false);
            car4Details.SetActive(false);
            car5Details.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
            unlockd.SetActive(true);
            locked.SetActive(false);
            buy.SetActive(false);
            btnNext.SetActive(true);
            LeftArrow.SetActive(false);
            RightArrow.SetActive(true);
        }

        // Cars 2 to 5 follow one pattern. Show this car and its details, hide the others, then
        // check its PlayerPrefs key. If the key equals 1, show the unlocked state and Next;
        // otherwise show locked and Buy and hide Next, so a car that is not owned can't be taken
        // forward.
        if (Counter == 1)
        {
            car2.SetActive(true);
            car2Details.SetActive(true);
            car1Details.SetActive(false);
            car3Details.SetActive(false);
            car4Details.SetActive(false);
            car5Details.SetActive(false);
            car1.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
            LeftArrow.SetActive(true);
            RightArrow.SetActive(true);
            if (PlayerPrefs.GetInt("car2") == 1)
            {
                unlockd.SetActive(true);
                locked.SetActive(false);
                buy.SetActive(false);
                btnNext.SetActive(true);
            }
            else
            {
                unlockd.SetActive(false);
                locked.SetActive(true);
                buy.SetActive(true);
                btnNext.SetActive(false);
            }
        }

        if (Counter == 2)
        {
            
            car3.SetActive(true);
            car3Details.SetActive(true);
            car2Details.SetActive(false);
            car1Details.SetActive(false);
            car4Details.SetActive(false);
            car5Details.SetActive(false);
            car2.SetActive(false);
            car1.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
            LeftArrow.SetActive(true);
            RightArrow.SetActive(true);
            if (PlayerPrefs.GetInt("car3") == 1)
            {
                unlockd.SetActive(true);
                locked.SetActive(false);
                buy.SetActive(false);
                btnNext.SetActive(true);
            }
            else
            {
                unlockd.SetActive(false);
                locked.SetActive(true);
                buy.SetActive(true);
                btnNext.SetActive(false);
            }
        }

        if (Counter == 3)
        {
            
            car4.SetActive(true);
            car4Details.SetActive(true);
            car2Details.SetActive(false);
            car3Details.SetActive(false);
            car1Details.SetActive(false);
            car5Details.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);
            car1.SetActive(false);
            car5.SetActive(false);
            LeftArrow.SetActive(true);
            RightArrow.SetActive(true);
            if (PlayerPrefs.GetInt("car4") == 1)
            {
                unlockd.SetActive(true);
                locked.SetActive(false);
                buy.SetActive(false);
                btnNext.SetActive(true);
            }
            else
            {
                unlockd.SetActive(false);
                locked.SetActive(true);
                buy.SetActive(true);
                btnNext.SetActive(false);
            }
        }

        if (Counter == 4)
        {
            
            car5.SetActive(true);
            car5Details.SetActive(true);
            car2Details.SetActive(false);
            car3Details.SetActive(false);
            car1Details.SetActive(false);
            car4Details.SetActive(false);
            car2.SetActive(false);
            car1.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            LeftArrow.SetActive(true);
            // Index 4 is the last car, so the right arrow is hidden here; CounterRight also stops
            // at 4.
            RightArrow.SetActive(false);
            if (PlayerPrefs.GetInt("car5") == 1)
            {
                unlockd.SetActive(true);
                locked.SetActive(false);
                buy.SetActive(false);
                btnNext.SetActive(true);
            }
            else
            {
                unlockd.SetActive(false);
                locked.SetActive(true);
                buy.SetActive(true);
                btnNext.SetActive(false);
            }
        }
        
    }
    /// <summary>
    /// Prices by Counter are 10000, 15000, 20000 and 25000 coins for cars 2 to 5. Nothing happens
    /// on Counter 0 or for a car whose key is already 1. Example: a balance of 18000 on Counter 2
    /// leaves 3000 and sets "car3" to 1. A balance of 12000 there opens the unable-to-purchase
    /// panel and keeps every coin.
    /// </summary>
    public void btn_buy()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        if (Counter == 1)
        {
            if (PlayerPrefs.GetInt("car2") != 1)
            {
                int curscore = PlayerPrefs.GetInt("TotalScore");
                if (PlayerPrefs.GetInt("TotalScore") >= 10000)
                {
                    curscore = curscore - 10000;
                    PlayerPrefs.SetInt("TotalScore", curscore);
                    PlayerPrefs.SetInt("car2", 1);
                    // The coroutine is started by name, so this string must match the method name
                    // purchaseSuccess exactly.
                    StartCoroutine("purchaseSuccess");

                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }
        if (Counter == 2)
        {
            if (PlayerPrefs.GetInt("car3") != 1)
            {
                int curscore = PlayerPrefs.GetInt("TotalScore");
                if (PlayerPrefs.GetInt("TotalScore") >= 15000)
                {
                    curscore = curscore - 15000;
                    PlayerPrefs.SetInt("TotalScore", curscore);
                    PlayerPrefs.SetInt("car3", 1);
                    StartCoroutine("purchaseSuccess");

                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }
        if (Counter == 3)
        {
            if (PlayerPrefs.GetInt("car4") != 1)
            {
                int curscore = PlayerPrefs.GetInt("TotalScore");
                if (PlayerPrefs.GetInt("TotalScore") >= 20000)
                {
                    curscore = curscore - 20000;
                    PlayerPrefs.SetInt("TotalScore", curscore);
                    PlayerPrefs.SetInt("car4", 1);
                    StartCoroutine("purchaseSuccess");

                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }
        if (Counter == 4)
        {
            if (PlayerPrefs.GetInt("car5") != 1)
            {
                int curscore = PlayerPrefs.GetInt("TotalScore");
                if (PlayerPrefs.GetInt("TotalScore") >= 25000)
                {
                    curscore = curscore - 25000;
                    PlayerPrefs.SetInt("TotalScore", curscore);
                    PlayerPrefs.SetInt("car5", 1);
                    StartCoroutine("purchaseSuccess");
                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Shows the success panel for two seconds of scaled time, then hides it together with the buy
    /// button.
    /// </summary>
    IEnumerator purchaseSuccess()
    {
        purchasesccessfully.SetActive(true);
        yield return new WaitForSeconds(2f);
        buy.SetActive(false);
        purchasesccessfully.SetActive(false);
    }
    public void back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // LoadScene finishes on the next frame, so the BackPress call below still runs in this
        // scene.
        SceneManager.LoadScene("Menu");
        ADManager.Instance.BackPress();
    }
    /// <summary>
    /// Shared close handler that hides every popup panel at once, whichever one is open.
    /// </summary>
    public void backToPop()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        interNotAvailable.SetActive(false);
        unAableToPurchase.SetActive(false);
        errorToloadAdd.SetActive(false);
        purchasesccessfully.SetActive(false);
        pleaseSeeCompleteAdd.SetActive(false);
        purchasesPanel.SetActive(false);
    }
    public void next()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Set just before the scene switch. The flag is static, so it keeps its value after the
        // load.
        carNext = true;
        SceneManager.LoadScene("ModeSelection");
    }
    /// <summary>
    /// CounterLeft and CounterRight together keep Counter within 0 to 4. A press at either end only
    /// plays the click.
    /// </summary>
    public void CounterLeft()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        if (Counter > 0)
        {
            Counter--;
        }
    }
    public void CounterRight()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        if (Counter < 4)
        {
            Counter++;
        }
    }
    public void buyCoins()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        purchasesPanel.SetActive(true);
    }
    /// <summary>
    /// Plays no click sound. With no network it opens the no-internet panel. If the "rewardedVideo"
    /// placement is not ready, the press does nothing. Any reward comes later through
    /// HandleShowResult.
    /// </summary>
    public void RewardedAd()
    {        
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            interNotAvailable.SetActive(true);
        }
        else
        { 
                if (Advertisement.IsReady("rewardedVideo"))
                {
                    var options = new ShowOptions { resultCallback = HandleShowResult };
                    Advertisement.Show("rewardedVideo", options);
                }
        }       
    }
    /// <summary>
    /// Called by the ad service when the ad closes. Only Finished pays: for example, 4000 coins
    /// become 5000, and Update shows the new balance next frame. Skipped and Failed each open their
    /// own panel and pay nothing.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                seeAdd = PlayerPrefs.GetInt("TotalScore");
                seeAdd = seeAdd + 1000;
                PlayerPrefs.SetInt("TotalScore", seeAdd);
                break;
            case ShowResult.Skipped:
                pleaseSeeCompleteAdd.SetActive(true);
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                errorToloadAdd.SetActive(true);
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    /// <summary>
    /// Set by next() and cleared in Start.
    /// </summary>
    public static bool carNext = false;
}
