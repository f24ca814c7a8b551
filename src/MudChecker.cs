using UnityEngine;

/// <summary>
/// On a wheel: InMud while the wheel is inside a mud trigger (it meets only the mud layer).
/// </summary>
public class MudChecker : MonoBehaviour
{
    public bool InMud;

    private void OnTriggerEnter(Collider coll)
    {
        InMud = true;
    }

    private void OnTriggerExit(Collider coll)
    {
        InMud = false;
    }
}
