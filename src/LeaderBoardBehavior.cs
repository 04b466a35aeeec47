/*
 * Shows the saved best score, 0 if none, and returns to build index 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardBehavior : MonoBehaviour
{
    public Text scoreText;
    void Start()
    {   
        scoreText.text = PlayerPrefs.GetInt("score").ToString();
    }

    public void back(){
        SceneManager.LoadSceneAsync(0);
    }
}
