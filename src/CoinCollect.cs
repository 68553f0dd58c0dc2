/*
 * Coin pickup. On the player's first touch it adds 5 to a total shared by all coins, shows the
 * total, plays a sound and removes the coin after 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoinCollect : MonoBehaviour
{
    public GameObject coinSound;
    /// <summary>
    /// Static, so all coins add to one sum. Each coin's Start sets it back to 0.
    /// </summary>
    static int totalRewardCoins;
    public Text LevelScore;
    int totalScore;
    bool collected;
    void Start()
    {
        totalRewardCoins = 0;
    }
    void Update()
    {
        
    }
    public void OnTriggerEnter(Collider col)
    {
        // Checking the root's tag lets any child collider of the player count. The collected flag
        // stops a second hit during the 0.2 s before the coin is removed.
        if(col.transform.root.gameObject.tag=="Player" && !collected)
        {
            collected = true;
            totalRewardCoins = 5 + totalRewardCoins;
            LevelScore.text = totalRewardCoins.ToString();
            coinSound.SetActive(true);
            StartCoroutine("destroyCoin");
            
        }
    }
    IEnumerator destroyCoin()
    {
        yield return new WaitForSeconds(.2f);
        // Destroy takes effect at the end of the frame, so the sound object is still switched off
        // on the next line.
        Destroy(this.gameObject);
        coinSound.SetActive(false);
    }
}
