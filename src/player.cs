/*
 * Moves the player along negative z each frame and, on touching a repeater trigger, shifts the
 * other terrain piece 22 units further ahead.
 */
using UnityEngine;

public class player : MonoBehaviour 
{
    public float speed;
    public GameObject terrain1;
    public GameObject terrain2;

    void Update()
    {
        // Scaled by Time.deltaTime, so speed is in units per second.
        transform.Translate(-Vector3.forward * speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Repeater1")
        {
            Vector3 temp = terrain2.transform.position;
            // Subtracting moves the terrain toward the travel direction, ahead of the player.
            temp.z -= 22.0f;
            terrain2.transform.position = temp;
        }

        else if (other.gameObject.tag == "Repeater2")
        {
            Vector3 temp2 = terrain1.transform.position;
            temp2.z -= 22.0f;
            terrain1.transform.position = temp2;
        }
    }
}
