/*
 * A female civilian that walks a spline path, switches to a run animation while the lion is within
 * mindist, and dies when it touches a "lionTag" trigger. Each death lowers the shared
 * MaleCivilian01.countpeople counter at most once and refreshes the count label. MaleCivilian01
 * watches that counter to finish the level. The death plays out in timed steps through Invoke: the
 * animation, then the blood image, then the collider is switched off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FemaleCivilians : MonoBehaviour
{

    public static FemaleCivilians instance;

    public bool isHitLion;

    public float move1;

    public Animation animfemale;
    public Transform lion;
    public float mindist, maxdist;
    public bool death;
    public GameObject BloodImage;

    public MoveScripts lionAttackObj;
    public GameObject bloodEffect;

    public GameObject audioSource;
    public AudioClip crySound;

    /// <summary>
    /// Static, so it is shared by every FemaleCivilians; Start clears it and destroygameObject sets
    /// it.
    /// </summary>
    public static bool destroyCivilian;

    public Text counttext;
    public Text counttext2;

    public GameObject levelComplete;
    /// <summary>
    /// Guards the counter, because the collider stays enabled for 1.2 seconds and the trigger can
    /// fire again in that time.
    /// </summary>
    bool once;



    /// <summary>
    /// instance is overwritten by each civilian's Start, so it refers to whichever one started
    /// last.
    /// </summary>
    void Start()
    {
        once = false;
        instance = this;
        animfemale.GetComponent<Animation>();
        death = false;
        isHitLion = false;
        destroyCivilian = false;
        setCountText();
    }

    // Update is called once per frame
    void Update()
    {

        dist1();
    }

    /// <summary>
    /// Blood and the cry play at once (the cry only if "Sound" is not "Off"), the death animation
    /// starts at 0.2 seconds, the blood image appears at 1.1, and the collider is disabled at 1.2.
    /// All of these are on scaled time.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Collider>().tag == "lionTag")
        {
            print("collide occured");
            Instantiate(bloodEffect, transform.position, Quaternion.identity);
            if (PlayerPrefs.GetString("Sound") != "Off")
            {
                audioSource.GetComponent<AudioSource>().PlayOneShot(crySound);
            }
            Invoke("animDeathFemale", .2f);

            Invoke("showBloodImage", 1.1f);
            gameObject.tag = "Untagged";

            death = true;
            if (!once)
            {
                MaleCivilian01.countpeople--;
                setCountText();
                once = true;
            }
            gameObject.GetComponent<SWS.splineMove>().Stop();
            Invoke("disable_collider", 1.2f);

        }
    }

    void disable_collider()
    {
        GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Once death is true, the walk and run crossfades stop, so the death animation is not
    /// overridden.
    /// </summary>
    public void dist1()
    {
        if (!checkifdead())
        {

            if (checkForRun())
            {
                getrun();
            }
            else
            {
                getwalk();
            }
        }
    }
    public void animDeathFemale()
    {

        animfemale.CrossFade("death01");
    }

    public void showBloodImage()
    {
        BloodImage.SetActive(true);
    }

    public void getrun()
    {

        animfemale.CrossFade("run");
    }
    public void getwalk()
    {
        animfemale.CrossFade("walk");

    }

    public void deadfemale()
    {
        animfemale.CrossFade("run");
        transform.Translate(Vector3.forward * move1 * Time.deltaTime);
    }

    public bool checkifdead()
    {
        return death;
    }

    /// <summary>
    /// The animation and the Reverse call are checked again every frame: while within mindist and
    /// isHitLion is set, Reverse is called each frame.
    /// </summary>
    public bool checkForRun()
    {
        if (Vector3.Distance(gameObject.transform.position, lion.position) <= mindist)
        {

            if (isHitLion)
            {
                gameObject.GetComponent<SWS.splineMove>().Reverse();
            }
            return (true);
        }

        return (false);
    }

    void setCountText()
    {
        counttext.text = " " + MaleCivilian01.countpeople;
    }

    /// <summary>
    /// Freezes the game by setting timeScale to 0; unpausing is left to whatever scene reload
    /// follows.
    /// </summary>
    public void levelComp()
    {
        levelComplete.SetActive(true);
        Time.timeScale = 0;
    }

    public void destroygameObject()
    {
        Destroy(gameObject);
        destroyCivilian = true;
    }
}
