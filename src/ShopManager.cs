using UnityEngine;

/// <summary>
/// Money, the shop button and the shop's car and camera positions; money is saved in PlayerPrefs.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public int money;
    public GameObject shopButton;
    public Transform CarPos;
    public Transform CamShop;

    void Start()
    {
        money = PlayerPrefs.GetInt("money", money);
    }

    public void SavePlayerPrefs()
    {
        PlayerPrefs.SetInt("money", money);
    }
}
