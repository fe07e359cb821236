/*
 * Button handlers for the score screen: they reload MainScene asynchronously or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scoreScenemsg : MonoBehaviour {

    public void OnReStartbtn()
    {
        SceneManager.LoadSceneAsync("MainScene");
    }
    public void OnQuitbtn()
    {
        Application.Quit();
    }
}
