using UnityEngine;

public class MudScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider coll)
    {

        // Only colliders tagged "car" count.
        if (coll.CompareTag("car"))
        {
        }

        
    }
}
