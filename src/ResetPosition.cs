/*
 * Counts entries into this trigger by colliders whose root object is tagged Player; Start resets
 * the count to zero.
 */
using UnityEngine;

public class ResetPosition : MonoBehaviour 
{
	public static int counter;

	void Start ()
	{
		counter = 0;
	}
	
	public void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.gameObject.tag == "Player")
		{
			counter++;
			print(counter);
		}
	}
}
