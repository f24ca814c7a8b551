/*
 * Turns this object every frame so it faces the target transform.
 */
using UnityEngine;

public class iLook : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        
    }

    
    void Update()
    {
        transform.LookAt(target);
    }
}
