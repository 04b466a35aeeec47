/*
 * Menu button handlers: each loads one scene, by build index or by name, except EndGame, which
 * quits the application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenuBehavior : MonoBehaviour
{
    public void StartGame(){
        SceneManager.LoadSceneAsync(4);
    }

    public void LeaderBoard(){
        SceneManager.LoadSceneAsync(1);
    }

    public void Settings(){
        SceneManager.LoadSceneAsync(2);
    }

    public void EndGame(){
        Application.Quit();
    }

    public void credit(){
        SceneManager.LoadSceneAsync("Credit");
    }
}
