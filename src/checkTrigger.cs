using UnityEngine;

public class checkTrigger : MonoBehaviour
{
    public Logic logic;
    // Start is called before the first frame update
    void Start()
    {
        // This needs one active object tagged "Logic" in the scene.
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<Logic>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision){
        // Every trigger entry adds one point, whatever collider enters.
        logic.addScore();
    }
}
