using UnityEngine;

public class BackSpawner : MonoBehaviour
{
    /// <summary>
    /// Nothing in this class reads this prefab yet.
    /// </summary>
    public GameObject back;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
