/*
 * Level-select screen that hides lock elements using saved unlock flags and returns to the menu
 * panel when Escape is released.
 */
using UnityEngine;

public class leveltomenu : MonoBehaviour {

    public GameObject panel;
    public GameObject image;
    public GameObject button;
    public GameObject tittel;

	public void Start()
    {
        if (PlayerPrefs.GetInt("unlock2") == 1)
        {
            image.SetActive(false);
            // The button is hidden only when both unlock2 and unlock3 are 1; unlock3 alone changes
            // nothing.
            if (PlayerPrefs.GetInt("unlock3") == 1)
                button.SetActive(false);
        }
    }

    void Update () 
	{
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            tittel.SetActive(true);
            panel.SetActive(true);
            // Deactivating this object also stops its Update until it is shown again.
            gameObject.SetActive(false);
        }
	}
}
