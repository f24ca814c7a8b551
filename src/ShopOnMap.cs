using UnityEngine;

/// <summary>
/// Shop marker holding the car and camera positions used while shopping.
/// </summary>
public class ShopOnMap : MonoBehaviour
{
    public Transform CamPos;
    public Transform CarPos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
