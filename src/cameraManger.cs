/*
 * Keeps one camera object active, showing the first at start and stepping to the next on each
 * changeCam call.
 */
using UnityEngine;

public class cameraManger : MonoBehaviour 
{
    public GameObject[] cameras;
    private int i;

    void Start()
    {
        foreach (GameObject cam in cameras)
        {
            cam.SetActive(false);
        }
        cameras[0].SetActive(true);
    }

    public void changeCam()
    {
        cameras[i++].SetActive(false);

        // Wraps past the end: with three cameras, index 2 goes to 0.
        if (i == cameras.Length)
        {
            i = 0;
        }
        cameras[i].SetActive(true);
    }
}
