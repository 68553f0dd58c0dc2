/*
 * Spins body about its local Y axis at speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour {

    public GameObject body;
    public float speed = 4000.0f;

	void Start () {
	
	}
	
	void Update () {
        body.transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}
