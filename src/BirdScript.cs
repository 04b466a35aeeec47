/*
 * Space makes the bird flap while it is alive; any collision stores a new best score, freezes time
 * and asks Logic to show one of two game-over panels, chosen by whether the hit object is named
 * upperBound.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class BirdScript : MonoBehaviour
{
    public Rigidbody2D myRigidBody;

    public float flapflap;
    public Logic logic;
    public bool life = true;
    public Text score;
    
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<Logic>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space)){
            if (life) {
                // Velocity is set, not added, so every flap gives the same upward speed however
                // fast the bird falls.
                myRigidBody.velocity = Vector2.up * flapflap;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision){
        if (int.Parse(score.text) > PlayerPrefs.GetInt("score", 0)){
            PlayerPrefs.SetInt("score", int.Parse(score.text));
        }

        if (collision.gameObject.name == "upperBound"){
            Debug.Log(collision.gameObject.name);
            alt_gameOver();
        }else{
            gameOver();
        }
    }

    void gameOver(){
        Time.timeScale = 0;
        logic.overdisplay();
        // Clearing life stops further flaps.
        life = false;
    }

    void alt_gameOver(){
        Time.timeScale = 0;
        logic.alt_overdisplay();
        life = false;
    }
    void credit(){
        SceneManager.LoadSceneAsync("Credit");
    }
}
