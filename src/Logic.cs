/*
 * Keeps the run's score and label, shows game-over panels, and handles restart, menu and quit
 * buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Logic : MonoBehaviour
{
    public int score;
    public Text scoreText;
    public GameObject GameOver;
    public GameObject alt_GameOver;

    [ContextMenu("increment")]
    public void addScore(){
        score += 1;
        scoreText.text = score.ToString();
    }

    public void restart(){
        SceneManager.LoadScene("FlarpyDick");
        // Time scale is reset because a game over leaves it at 0, which would otherwise keep the
        // reloaded scene frozen.
        Time.timeScale = 1;
    }

    public void Mainmenu(){
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync(0);

    }

    public void overdisplay(){
        GameOver.SetActive(true);
    }

    public void alt_overdisplay(){
        alt_GameOver.SetActive(true);
    }
    
    public void endGame(){
        Application.Quit();
    }
}
