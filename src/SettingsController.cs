/*
 * Loads the saved volume into the slider, and on each change applies it to the tagged music
 * source, shows it and saves it under the key AudioManager reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsController : MonoBehaviour
{
    public AudioSource bgmusic;
    public Slider slide;
    public Text vol;
    // Start is called before the first frame update
    void Start()
    {
        slide.value = PlayerPrefs.GetFloat("volume", 1);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void back(){
        SceneManager.LoadSceneAsync(0);
    }

    public void volumeController(float value){
        bgmusic = GameObject.FindGameObjectWithTag("BGmusic").GetComponent<AudioSource>();
        bgmusic.volume = value;
        // A value of 0.5 shows as 50, with no decimal shown when it is zero.
        vol.text = (bgmusic.volume * 100).ToString("0.#");
        PlayerPrefs.SetFloat("volume", bgmusic.volume);
    }
}
