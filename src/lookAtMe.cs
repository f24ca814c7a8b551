using UnityEngine;

/// <summary>
/// Billboard that always faces the main camera.
/// </summary>
public class lookAtMe : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(Camera.main.transform);
    }
}
