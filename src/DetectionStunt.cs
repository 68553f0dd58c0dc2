/*
 * Player-side trigger detector for the stunt mode. Touching a platform cube or a hurdle sets
 * GamePlayStunt.isFailed, checkpoint tags record the last checkpoint reached, coins add 15 points
 * with a sound, and the park point sets GamePlayStunt.isCompleted. All its counters are static and
 * are reset in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetectionStunt : MonoBehaviour
{
    public static bool myTrigger;
    public static int chanceCount;
    public static int checkCount;
    public static int coinsScore;
    GameObject coinsSound;
    void Start()
    {
        Time.timeScale = 1;
        chanceCount = 0;
        checkCount = 0;
        coinsScore = 0;
        myTrigger = false;
        // Found by name, so the scene needs an object named "Coins Sound" with an AudioSource
        // before a coin is touched.
        coinsSound = GameObject.Find("Coins Sound");
    }
    void Update()
    {

    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "PlatformCube" || Other.gameObject.tag == "Hurdle")
        {
            GamePlayStunt.isFailed = true;
        }
        // checkCount is assigned, not added to, so it holds the number of the checkpoint touched
        // last. Each checkpoint object is destroyed, so it can only count once.
        if (Other.gameObject.tag == "Check1")
        {
            Destroy(Other.gameObject);
            checkCount = 1;
        }
        if (Other.gameObject.tag == "Check2")
        {
            Destroy(Other.gameObject);
            checkCount = 2;
        }
        if (Other.gameObject.tag == "Check3")
        {
            Destroy(Other.gameObject);
            checkCount = 3;
        }
        if (Other.gameObject.tag == "Coin")
        {

            Destroy(Other.gameObject);
            coinsSound.GetComponent<AudioSource>().Play();
            coinsScore = coinsScore + 15;
        }
        if (Other.gameObject.tag == "ParkPoint")
        {
            GamePlayStunt.isCompleted = true;            
        }
    }
}
