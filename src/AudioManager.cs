using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource bgmusic;
    public static AudioManager instance;
    // Start is called before the first frame update
    void Start()
    {
        // The first instance survives scene loads and later copies destroy themselves, so only one
        // music source keeps playing.
        if (instance == null){
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else {
            Destroy(this.gameObject);
        }
        bgmusic.volume = PlayerPrefs.GetFloat("volume", 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
