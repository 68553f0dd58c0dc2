using UnityEngine;

/// <summary>
/// Moves toward target[_index] at 2 units per second, and the trigger tags switch which target is
/// chased.
/// </summary>
public class MoveHurdles : MonoBehaviour
{

    public Transform[] target;

    private float speed;
    private int _index;
    void Start()
    {
        Time.timeScale = 1;
        _index = 0;
        speed = 2f;

    }

    void Update()
    {

        // At 60 fps the step is about 2 × 0.0167 ≈ 0.033 units per frame. target needs at least
        // two entries.
        transform.position = Vector3.MoveTowards(transform.position, target[_index].position, speed * Time.deltaTime);


    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Target1")
        {
            _index = 1;
        }
        else if (other.gameObject.tag == "Target2")
        {
            _index = 0;
        }
    }
}
