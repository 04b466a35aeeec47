using UnityEngine;

public class pipeMover : MonoBehaviour
{
    public float moveSpeed;
    /// <summary>
    /// Pipes are destroyed once left of this x so off-screen ones do not pile up.
    /// </summary>
    public float pipeKill = -30;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * moveSpeed * Time.deltaTime;

        if (transform.position.x < pipeKill){
            Debug.Log("pipe murdered");
            Destroy(gameObject);
        }
    }
}
