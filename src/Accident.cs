using UnityEngine;

/// <summary>
/// Traffic trigger. Sets a static flag once the player's root object hits it; GameManger fails
/// the level on it.
/// </summary>
public class Accident : MonoBehaviour
{
    public static bool trafficAccident;
    void Start()
    {
        trafficAccident = false;
    }
    public void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.gameObject.tag == "Player")
        {
            trafficAccident = true;
        }
    }
}
