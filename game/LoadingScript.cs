/*
 * Fades out a black screen and steps a loading bar and label from 10% to 60% on fixed delays, then
 * starts loading the Main scene asynchronously. The percentages follow the timer, not the load
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScript : GameClass
{

    public Animator blackScreen;
    public ProgressBar progressBar;
    public Text progressText;

    void Awake()
    {
        PlayEmpowerFade();
    }

    public void PlayEmpowerFade()
    {
        blackScreen.SetTrigger("FadeOut");
        StartCoroutine(StartIEnumerator());
    }

    IEnumerator StartIEnumerator()
    {
        progressBar.UpdateProgressBar(0.1f);
        progressText.text = "10%";
        yield return new WaitForSeconds(0.8f);
        progressBar.UpdateProgressBar(0.3f);
        progressText.text = "30%";
        yield return new WaitForSeconds(0.5f);
        progressBar.UpdateProgressBar(0.4f);
        progressText.text = "40%";
        yield return new WaitForSeconds(0.4f);
        progressBar.UpdateProgressBar(0.6f);
        progressText.text = "60%";

        SceneManager.LoadSceneAsync("Main");
        // The default single load mode replaces this scene, so the 80% step only shows if loading
        // has not finished within 0.5 s.
        yield return new WaitForSeconds(0.5f);
        progressBar.UpdateProgressBar(0.8f);
        progressText.text = "80%";
    }
}
