/*
 * After five seconds of scaled time, loads SceneName asynchronously with activation held back, and
 * mirrors progress in a fill image and a percentage label. Once loading reaches 0.9, activation is
 * allowed and the new scene replaces this one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class Loading : MonoBehaviour
{

    private AsyncOperation ap;
    public Image loadingImg;
    public string SceneName;
    public Text precentage_lbl;
    float progress;

    void Start()
    {
        // Invoke counts scaled time, so a timeScale of 0 would keep the five-second delay from
        // ever elapsing.
        Time.timeScale = 1;
        Invoke("LoadingEnable", 5f);


    }
    void LoadingEnable()
    {
        StartCoroutine(AsynchronousLoad());
        CancelInvoke();
    }

    IEnumerator AsynchronousLoad()
    {
        yield return null;

        AsyncOperation ao = SceneManager.LoadSceneAsync(SceneName);
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            // With activation held, progress stops at 0.9; dividing rescales it to 0–1, so 0.45
            // becomes 0.5 and the label shows "50 %".
            progress = Mathf.Clamp01(ao.progress / 0.9f);
            precentage_lbl.text = "" + Mathf.RoundToInt(progress * 100) + " %";
            loadingImg.fillAmount = progress;
            if (ao.progress == 0.9f)
            {
                ao.allowSceneActivation = true;


            }
            yield return null;
        }
    }
}
