/*
 * Shows this object's children only after a chosen scene is loaded. Start hides them and picks the
 * scene by the Keln flag. If that scene is already loaded it reveals them at once; otherwise it
 * starts a coroutine that triggers the load screen, polls until loading finishes, then turns off
 * the loading camera and load screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadSecondScene : MonoBehaviour
{
    [SerializeField]
    private bool Keln;
    [SerializeField]
    private GameObject cameraForLoading;
    
    private LoadScreen loadScreen;
    private Scene loadedScene;
    private string loadedSceneName;

    // Use this for initialization
    void Start()
    {
        SetChildActive(false);
        loadScreen = LoadScreen.Instance;

        if (cameraForLoading == null)
        {
            cameraForLoading = GameObject.Find("CameraForLoading");
        }

        loadedSceneName = Keln ? "Keln_new" : "Static";
        
        if (!SceneManager.GetSceneByName(loadedSceneName).isLoaded)
        {
            StartCoroutine(LoadScene());
        }
        else
        {
            cameraForLoading.SetActive(false);
            loadScreen.ShowingScreen(false);
            SetChildActive(true);
        }
    }

    IEnumerator LoadScene()
    {
        Loading(loadedSceneName);

        // Delay while loading
        loadedScene = SceneManager.GetSceneByName(loadedSceneName);
        while (!loadedScene.isLoaded)
        {
            // Polls twice a second instead of every frame; the reveal steps below run once
            // isLoaded turns true.
            yield return new WaitForSeconds(0.5f);
        }

        cameraForLoading.SetActive(false);
        loadScreen.ShowingScreen(false);
        SetChildActive(true);
    }

    void SetChildActive(bool active)
    {
        for (int i=0; i<transform.childCount;i++)
        {
            transform.GetChild(i).gameObject.SetActive(active);
        }
    }

    void Loading(string levelName)
    {
        Cursor.visible = false;
        loadScreen.FakeLoading(levelName);
    }
}
