/*
 * Button handlers for the start screen: they load MainScene asynchronously or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StarUI : MonoBehaviour {

    public void OnStartbtn()
    {
        SceneManager.LoadSceneAsync("MainScene");
    }
    public void OnQuitbtn()
    {
        Application.Quit();
    }
}
