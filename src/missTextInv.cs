using UnityEngine;

/// <summary>
/// Hides its object after time seconds; setting time and reactivating restarts it.
/// </summary>
public class missTextInv : MonoBehaviour
{
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if(time <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
