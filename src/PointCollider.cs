using UnityEngine;

public class PointCollider : MonoBehaviour
{
    /// <summary>
    /// Identifies this checkpoint.
    /// </summary>
    public int idPoint;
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
        if(coll.CompareTag("car"))
        {
        }


    }
}
