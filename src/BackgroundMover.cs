using UnityEngine;

public class BackgroundMover : MonoBehaviour
{
    Vector3 start;
    public float moveSpeed;
    // Start is called before the first frame update
    void Start()
    {
        // The starting position is the point the background snaps back to once it scrolls past the
        // limit.
        start = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * moveSpeed * Time.deltaTime;
        
        // Past this x the background jumps back to start, so scrolling repeats with no end.
        if (transform.position.x <= -55.42){
            transform.position = start;
        }       
    }
}
