/*
 * Shows a loading bar while the "Game" scene loads in the background, started only when the active
 * scene is "Loading". Activation is held back, and Update eases the slider toward the load
 * progress; the scene switches only once the bar shows 100%.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AsyncLoadScene : MonoBehaviour
{

    public Slider loadingSlider;
    public Text loadingText;
    private float targetValue = 0;
    private AsyncOperation operation;
    private float loadingSpeed = 1;

    void Start()
    {
        loadingSlider.value = 0;
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            StartCoroutine(StartLoading());
        }
    }

    IEnumerator StartLoading()
    {
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(AsyncLoading());
    }

    IEnumerator AsyncLoading()
    {
        operation = SceneManager.LoadSceneAsync("Game");
        operation.allowSceneActivation = false;
        yield return operation;
    }

    void Update()
    {
        if (operation != null)
        {
            targetValue = operation.progress;
            // While activation is held, Unity stops progress at 0.9, so that value counts as done.
            if (operation.progress >= 0.9f)
            {
                targetValue = 1;
            }

            if (targetValue != loadingSlider.value)
            {
                // Moves the bar by a deltaTime fraction of the gap each frame, so 0.5 toward 1 at
                // 0.016 s gives 0.508. It snaps within 0.01, since easing alone never reaches the
                // target.
                loadingSlider.value = Mathf.Lerp(loadingSlider.value, targetValue, Time.deltaTime * loadingSpeed);
                if (Mathf.Abs(loadingSlider.value - targetValue) < 0.01f)
                {
                    loadingSlider.value = targetValue;
                }
            }

            loadingText.text = ((int)(loadingSlider.value * 100)).ToString() + "%";
            if ((int)(loadingSlider.value * 100) == 100)
            {
                operation.allowSceneActivation = true;
            }
        }
    }


}
