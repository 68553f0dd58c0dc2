/*
 * Sets the static detectDropPoint when any part of the player enters this trigger; Start clears
 * it.
 */
using UnityEngine;

public class DropPoint : MonoBehaviour
{
    public static bool detectDropPoint;
    void Start()
    {
        detectDropPoint = false;
    }
    public void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.gameObject.tag == "Player")
        {
            detectDropPoint = true;
        }
    }
}
