/*
 * Waits 0.2 seconds of scaled time, then loads SceneName asynchronously with activation held back.
 * Progress is shown as an image fill and a percentage label, and the scene is allowed to activate
 * once loading reaches 0.9.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class Loading1 : MonoBehaviour
{

    private AsyncOperation ap;
    public Image loadingImg;
    public string SceneName;
    public Text precentage_lbl;
    float progress;

    void Start()
    {
        // Invoke uses scaled time, so without this a timeScale of 0 would stop the 0.2-second
        // delay from elapsing.
        Time.timeScale = 1;
        Invoke("LoadingEnable", 0.2f);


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
            // Held activation caps progress at 0.9; for example, 0.72 / 0.9 = 0.8 gives a fill of
            // 0.8 and a label of "80 %".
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
