/*
 * Fires a configurable action once some trigger occurs: on start, on click, on destruction, when a
 * target collider enters, or when a condition polled in Update becomes true (a child count, a
 * stopped Animator, all checkers gone, or dust cleared). Every trigger goes through ActiveThing,
 * which runs doActive at once or schedules it with Invoke after delayTime. doActive plays an
 * optional effect and sound, then walks thing2controls alongside int2controls, whose codes 0 to 4
 * follow the ACTIVEMODE order, to show, hide, enable or disable colliders on, or destroy each
 * object. With the fly effect, iTween moves each object and, when its tween ends, calls
 * activeThing, DisactiveThing or DelThing on this object.
 */
using UnityEngine;

public class ActiveOther : MonoBehaviour {

    public enum ACTIVEMODE
    {

        ACTIVE,
        DISACTIVE,
        ACTIVECOLLIDER,
        DISACTIVECOLLIDER,
        DESTROY
    }


    public ACTIVEMODE myMode;
    /// <summary>
    /// Objects acted on by doActive; int2controls must have at least as many entries, because index
    /// i of both arrays is read together.
    /// </summary>
    public GameObject[] thing2controls;
    /// <summary>
    /// Per-object action codes: 0 shows, 1 hides, 2 enables the collider, 3 disables the collider,
    /// 4 destroys; any other value does nothing.
    /// </summary>
    public int[] int2controls;
    public bool useFlyEffect;
    
    /// <summary>
    /// Both offsets are added to an object's current position: invisionOffset is where a shown
    /// object starts or where a hidden object flies to, and visionOffset is where a shown object
    /// lands.
    /// </summary>
    public Vector3 visionOffset;
    public Vector3 invisionOffset;


    public bool ActiveOnStart;
    public bool ActiveOnDestroy;
    public bool ActiveOnClick;
    public bool ActiveIfAnimationZero;
    public bool ActiveIfNoChild;
    public bool ActiveIfHaveNumChild;
    /// <summary>
    /// Compared for equality with transform.childCount on every frame.
    /// </summary>
    public int numChild;

    public bool ActiveIfOnTarget;
    public Collider2D target;

    public bool useChecker;
    public GameObject[] checkers;
    public bool ActiveIfcheckerDellAll;
    public bool ActiveIfDustClearn;
    public ClearDust myDust;


    public bool usedelay;
    public bool DestroyMeAfterActive;
    public float delayTime;
    public GameObject winEffect;
    public AudioClip soundOnAction;

    Vector3 correctPos;

    /// <summary>
    /// Latch set on the first matching entry, so later entries of the same target do not fire
    /// again.
    /// </summary>
    bool onTarget;

    void Awake()
    {

    }

	void Start () {
        if (ActiveOnStart)
            ActiveThing();
	}
	
	/// <summary>
	/// Each polled condition clears its own flag before calling ActiveThing, so each one fires at
	/// most once.
	/// </summary>
	void Update () {
        if (ActiveIfNoChild)
        {
            if (this.transform.childCount == 0)
            {
                Debug.Log(this.gameObject.name + "ZERO ACTIVE");
                ActiveIfNoChild = false;
                ActiveThing();
            }
        }
        if (ActiveIfHaveNumChild)
        {
            if (this.transform.childCount == numChild)
            {
                Debug.Log(this.gameObject.name + "NUM ACTIVE");
                ActiveIfHaveNumChild = false;
                ActiveThing();
            }
        }

        // Needs an Animator on this object; fires when that Animator's playback speed has been set
        // to exactly 0.
        if (ActiveIfAnimationZero && this.GetComponent<Animator>().speed == 0)
        {
            ActiveIfAnimationZero = false;
            ActiveThing();
        }
        if (useChecker)
        {
            if (ActiveIfcheckerDellAll)
                if (checker_delAll())
                {
                    ActiveIfcheckerDellAll = false;
                    ActiveThing();
                }
        }

        if (ActiveIfDustClearn)
        {
            if (myDust.checkDone())
            {
                ActiveIfDustClearn = false;
                ActiveThing();
            }
        }
	}

    /// <summary>
    /// Destroyed objects compare equal to null in Unity, so this returns true once every checker is
    /// destroyed or unassigned, and also for an empty array.
    /// </summary>
    bool checker_delAll()
    {
        foreach (GameObject temp in checkers)
        {
            if (temp != null)
                return false;
        }
        return true;
    }
    void OnMouseDown()
    {
        Debug.Log(this.gameObject.name + " on click");
        if (ActiveOnClick)
        {
            Debug.Log("Action on click");
            ActiveThing();
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!ActiveIfOnTarget)
            return;
        if (onTarget == false && other == target)
        {
            onTarget = true;

            ActiveThing();
        }
    }
    public void ActiveThing()
    {
        if (usedelay)
        {
            // Invoke calls doActive by name after delayTime seconds; each call to ActiveThing
            // schedules another run.
            Invoke("doActive", delayTime);
        }

        else
            doActive();
    }

   void doActive()
    {
        if (winEffect != null)
        {
            // The effect and the sound are placed at the world origin, not at this object's
            // position.
            Instantiate(winEffect, Vector3.zero, Quaternion.identity);
        }
        if (soundOnAction != null)
            AudioSource.PlayClipAtPoint(soundOnAction, Vector3.zero);
        
        for (int i = 0; i < thing2controls.Length; i++)
        {
            switch (int2controls[i])
            {
                case 0:
                    if (useFlyEffect)
                    {
                        Debug.Log(thing2controls[i].name + " fly");
                         
                        // Example: with pos (0,0,0), invisionOffset (0,10,0) and visionOffset
                        // zero, the object jumps to (0,10,0), is shown, and flies back to (0,0,0)
                        // over one second.
                        Vector3 pos = thing2controls[i].transform.position;
                        thing2controls[i].transform.position = pos + invisionOffset;
                        thing2controls[i].SetActive(true);
                        // When the tween completes, iTween calls activeThing on this object with
                        // the moved object as its argument.
                        iTween.MoveTo(thing2controls[i], iTween.Hash("position",pos+visionOffset, "time", 1,"looptype",iTween.LoopType.none, "oncomplete", "activeThing", "oncompletetarget", this.gameObject,"oncompleteparams",  thing2controls[i]));
                    }
                    else
                    {
                        thing2controls[i].SetActive(true);
                    }
                    break;
                case 1:
                    if (useFlyEffect)
                    {
                        Vector3 pos = thing2controls[i].transform.position;
                        // Slides the object by invisionOffset over one second, then DisactiveThing
                        // hides it.
                        iTween.MoveTo(thing2controls[i], iTween.Hash("position",pos+invisionOffset, "time", 1, "oncomplete", "DisactiveThing", "oncompletetarget", this.gameObject, "oncompleteparams", thing2controls[i]));
                    }
                       
                    else
                        thing2controls[i].SetActive(false);
                    break;
                case 2:
                    // Cases 2 and 3 change only the Collider2D and leave the active state alone;
                    // they expect a Collider2D on the object.
                    thing2controls[i].collider2D.enabled = true;
                    break;
                case 3:
                    thing2controls[i].collider2D.enabled = false;
                    break;
                case 4:
                    if (useFlyEffect)
                    {
                        Vector3 pos = thing2controls[i].transform.position;
                        // Same slide as case 1, but DelThing destroys the object at the end.
                        iTween.MoveTo(thing2controls[i], iTween.Hash("position",pos+invisionOffset, "time", 1, "oncomplete", "DelThing", "oncompletetarget", this.gameObject, "oncompleteparams", thing2controls[i]));
                    }
                       
                    else
                    
                        Destroy(thing2controls[i]);
                    break;
            }
        }
        if (DestroyMeAfterActive)
        {
            // The one-second tweens call back into this object, so with the fly effect it stays
            // alive for 1.5 seconds to let those callbacks arrive.
            if (useFlyEffect)
                Destroy(gameObject, 1.5f);
            else
                Destroy(gameObject);
        }
    }
    void activeThing(GameObject temp)
    {
        Debug.Log("AcTIVE"+temp.name);
        temp.SetActive(true);
    }
    void DisactiveThing(GameObject temp)
    {
        temp.SetActive(false);
    }
    void DelThing(GameObject temp)
    {
        Destroy(temp);
    }

    void OnDestroy()
    {
         if (ActiveOnDestroy)
         {
             Debug.Log("It Destroy,so u cant use delay,Remove delay mode or itween del");
             ActiveThing();
         }

        
    }
}
