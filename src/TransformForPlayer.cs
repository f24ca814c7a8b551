using UnityEngine;

/// <summary>
/// Follows the selected car 650 units above it, with yaw turned 180 degrees, every frame.
/// </summary>
public class TransformForPlayer : MonoBehaviour
{
    public GameManager gm;
    // Start is called before the first frame update
    void Start()
    {
        gm = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // gm.idCar must be a valid index into gm.car.
        transform.position = new Vector3(gm.car[gm.idCar].transform.position.x, gm.car[gm.idCar].transform.position.y+650, gm.car[gm.idCar].transform.position.z);
        transform.eulerAngles = new Vector3(gm.car[gm.idCar].transform.eulerAngles.x, gm.car[gm.idCar].transform.eulerAngles.y +180, gm.car[gm.idCar].transform.eulerAngles.z);
    }
}
