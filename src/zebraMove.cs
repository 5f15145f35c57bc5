using UnityEngine;

public class zebraMove : MonoBehaviour {

    public float minDist = 2.3f;
    public float maxDist = 8.0f;
    public Transform lion;
    public Animation anim1;
    bool startrun;
    bool dead;
   
	void Start () 
	{
        startrun = false;
        dead = false;
	}

    void Update()
    {
       if (dead == true)
            stop1();

        if(startrun == true)
        {
            anim1.CrossFade("maleRun");
            startrun = false;
        }

        // Every frame within maxDist sets startrun, so the run cross-fade is requested again on the
        // next frame; within minDist dead is set too, and the death animation wins.
        if (Vector3.Distance(transform.position, lion.position) < maxDist)
        {
            startrun = true;
            dead = Vector3.Distance(transform.position, lion.position) < minDist;
        }
    }

    public void stop1()
    {
        Debug.LogError("code is correct");

        // Clears both flags after starting the death animation.
        anim1.CrossFade("maleDeath01");
        dead = false;
        startrun = false;
    }
}
