/*
 * Loads GameplayRoom in the background, shows progress in the LoadingText label, and unloads
 * StartScene half a second after progress hits 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadSceneAtStart : MonoBehaviour {

    AsyncOperation ao;
    private Text text;
    void Start()
    {
        StartCoroutine(AsynchronousLoad());
        text = GameObject.Find("LoadingText").GetComponent<Text>();
    }

    IEnumerator AsynchronousLoad()
    {
        // Skipping a frame lets Start assign text before the loop writes to it.
        yield return null;

            ao = SceneManager.LoadSceneAsync("GameplayRoom", LoadSceneMode.Single);


        while (!ao.isDone)
        {

            // Async progress stops at 0.9 before activation, so dividing by 0.9 rescales it; 0.45
            // shows 50%.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);


            if (progress*100<100)
            {
                text.text = "LOADING: " + (int)(progress * 100) + "%";


            }
            else
            {
                // At full scaled progress the label stays at 95%.
                text.text = "LOADING: " + (95) + "%";
            }

            if (ao.progress == 1f)
                StartCoroutine(UnloadScene());
            yield return null;
        }
    }


    IEnumerator UnloadScene()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.UnloadScene("StartScene");
    }
}
