/*
 * Button handler that loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditLogic : MonoBehaviour
{
    public void back(){
        SceneManager.LoadSceneAsync(0);
    }
}
