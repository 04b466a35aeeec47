/*
 * Spawns one pipe at start, then another each time the accumulated frame time reaches rate, at the
 * spawner's x and a random height around it.
 */
using UnityEngine;

public class pipeSpawner : MonoBehaviour
{
    public GameObject pipe;

    private float timer = 0;

    public float rate = 2;
    public float heightOffset = 4;

    // Start is called before the first frame update
    void Start()
    {
        spawn();
    }

    // Update is called once per frame
    void Update()
    {
        if (timer < rate){
            timer += Time.deltaTime;
        }else{
            spawn();
            timer = 0;
        }
    }

    void spawn(){
        // With y 1 and heightOffset 4, pipes appear between y -3 and 5.
        Instantiate(pipe, 
            new Vector3(transform.position.x, 
                        Random.Range(transform.position.y-heightOffset, 
                                     transform.position.y+heightOffset), 
                                     0),
            transform.rotation);
    }
}
