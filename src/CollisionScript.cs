/*
 * Reacts to trigger contacts. An entering object tagged "items" is counted, made undraggable and
 * bounced onto a stack with spin, a random sound and particles. When this object is named c1, c2
 * or c3 and is dragged over a matching target, it fades the target's sprite one step per movement;
 * once the target is faded out, it disables itself and calls a back method on the SceneController
 * of "Scene5". ypos carries the stack height between items, and Pos, posSaved and stepTaken gate
 * the fading across OnTriggerStay calls.
 */
using UnityEngine;


public class CollisionScript : MonoBehaviour
{
    public Vector3 Pos;
    /// <summary>
    /// Local y for the next collected item: it is -2.652619 at Start and rises by 0.1 per item, so
    /// the first item lands at -2.552619.
    /// </summary>
    private float ypos;
    int posSaved = 0;
    int stepTaken = 0;
    int flagb = 0;
    void Start()
    {
        ypos = -2.652619f;
    }


    void OnTriggerEnter(Collider other)
    {


        if (other.gameObject.tag == "items")
        {
            SceneController.itemscounter++;
            other.gameObject.transform.localPosition = new Vector2(3.645414f, -0.804924f);
            // Without Draggable and BoxCollider, the item can no longer be dragged or set off
            // further trigger events.
            Destroy(other.gameObject.GetComponent<Draggable>());
            Destroy(other.gameObject.GetComponent<BoxCollider>());
            other.gameObject.transform.localScale = new Vector2(1f, 1f);
            other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 5;
            GameObject.Find("ar2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
            ypos = ypos + 0.1f;
            // The bounce ends by calling stopitem here with the item's name, so the item names
            // must be unique for GameObject.Find to hit the right object.
            iTween.MoveTo(other.gameObject, iTween.Hash("x", 3.767332f, "y", ypos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncompleteparams", other.gameObject.transform.name, "oncomplete", "stopitem", "oncompletetarget", gameObject));
            // Three full turns in 0.5 s; stopitem zeroes the rotation when the move ends.
            iTween.RotateTo(other.gameObject, iTween.Hash("z", 1080f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            // The int overload of Random.Range excludes the maximum, so only random1 to random14
            // can play.
            GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
            GameObject.Find("fixpar1").GetComponent<ParticleSystem>().Play();
        }




    }

    void stopitem(string name)
    {
        // Finds the item by the name passed from the MoveTo completion, halts its tweens and sets
        // it upright.
        iTween.Stop(GameObject.Find(name));
        GameObject.Find(name).transform.localRotation = Quaternion.Euler(0, 0, 0);
    }
    /// <summary>
    /// posSaved records the tool position once; stepTaken allows one fade step per stay. Both reset
    /// only when the tool moves, so fading happens while dragging, not while resting.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        if (posSaved == 0)
        {
            Pos = transform.position;
            posSaved = 1;
        }

         // A move clears both flags before the tool checks below, so a step runs in the same call
         // and Pos is recaptured on the next call; a resting tool steps once, then waits.
         if(Pos!=transform.position)
        {
            posSaved = 0;
            stepTaken = 0;
        }

        // For c1 the tag is part of this test, so a non-dust contact leaves the step unused.
        if (gameObject.transform.name == "c1" && other.gameObject.tag == "dust" && stepTaken == 0)
        {
            stepTaken = 1;
            if (other.gameObject.GetComponent<tk2dSprite>().color.a >= 0)
            {
                // Each step lowers alpha by 0.01 and resets RGB to white; from alpha 1, about a
                // hundred steps pass before alpha drops below zero.
                other.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, other.gameObject.GetComponent<tk2dSprite>().color.a - 0.01f);
            }
            else
            {
                // The faded target's first child is looked up by name, its tweens are stopped and
                // it is moved to local (100, 100).
                string name = other.gameObject.transform.GetChild(0).name;
                iTween.Stop(GameObject.Find(name));
                GameObject.Find(name).transform.localPosition = new Vector2(100f, 100f);
                Destroy(gameObject.GetComponent<Draggable>());
                gameObject.GetComponent<BoxCollider>().enabled = false;
                Destroy(other.gameObject.GetComponent<BoxCollider>());
                GameObject.Find("Scene5").GetComponent<SceneController>().backc1();
            }
        }

        // stepTaken is set even when the other collider isn't "floor", so a non-floor contact can
        // use up this step.
        if (gameObject.transform.name == "c2" && stepTaken == 0)
        {
            stepTaken = 1;
            if (other.gameObject.tag == "floor")
            {
                if (other.gameObject.GetComponent<tk2dSprite>().color.a >= 0)
                {

                    // Only the floor's alpha decides when fading ends; the three named sprites
                    // just fade in lockstep with it.
                    other.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, other.gameObject.GetComponent<tk2dSprite>().color.a - 0.01f);
                    GameObject.Find("watersplash").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("watersplash").GetComponent<tk2dSprite>().color.a - 0.01f);
                    GameObject.Find("ketchupsplash").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("ketchupsplash").GetComponent<tk2dSprite>().color.a - 0.01f);
                    GameObject.Find("dust5 (1)").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("dust5 (1)").GetComponent<tk2dSprite>().color.a - 0.01f);
                }
                else
                {
                    GameObject.Find("d5").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
                    Destroy(gameObject.GetComponent<Draggable>());
                    Destroy(gameObject.GetComponent<BoxCollider>());
                    GameObject.Find("Scene5").GetComponent<SceneController>().backc2();
                }
            }
        }


        if (gameObject.transform.name == "c3" && stepTaken == 0)
        {
            // As with c2, any contact uses up the step.
            stepTaken = 1;
            if (other.gameObject.tag == "net")
            {
                if (other.gameObject.GetComponent<tk2dSprite>().color.a >= 0)
                {
                    other.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, other.gameObject.GetComponent<tk2dSprite>().color.a - 0.01f);
                }
                else
                {
                    string name = other.gameObject.transform.GetChild(0).name;
                    iTween.Stop(GameObject.Find(name));
                    GameObject.Find(name).transform.localPosition = new Vector2(100f, 100f);
                    Destroy(gameObject.GetComponent<Draggable>());
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    Destroy(other.gameObject.GetComponent<BoxCollider>());
                    GameObject.Find("Scene5").GetComponent<SceneController>().backc3();

                }
            }
        }
    }

    void Update()
    {
    }

}
