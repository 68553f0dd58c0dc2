/*
 * Turns the skybox material's _Rotation property by RotateSpeed degrees per second of game time.
 */
using UnityEngine;

public class RotateSky : MonoBehaviour {

	
	public float RotateSpeed = 1.2f;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		RenderSettings.skybox.SetFloat("_Rotation", Time.time * RotateSpeed );
	}
}
