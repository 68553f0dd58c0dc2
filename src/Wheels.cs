/*
 * Each physics step turns Coin-tagged objects 4° about Y and Hurdle-tagged ones −2° about X; at
 * the default 0.02-second step that is 200 and 100 degrees per second.
 */
using UnityEngine;

public class Wheels : MonoBehaviour 
{

	private float speed = 2f;

	void Start () 
	{
        Time.timeScale = 1;
	}


	void FixedUpdate () 
	{
		if (gameObject.tag == "Coin")
		{
                transform.Rotate(0, speed * 2, 0);
		}
		
        if (gameObject.tag == "Hurdle")
        {
                transform.Rotate(-speed, 0, 0);
        }

	}
}
