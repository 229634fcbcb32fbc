using UnityEngine;

/// <summary>
/// Added by the levels to whatever the player may drag: the object follows the pointer while held, and a
/// touch on the right target hands the drop to the scene's level, after this component removes itself.
/// </summary>
public class Draggable : MonoBehaviour
{
    Vector3 offset;
    Vector3 lastPosition;
    bool held;
    bool scrubbing;

    void OnMouseDown()
    {
        // Holds the jellyeffect pulse while the object is carried; the levels resume or stop it later.
        iTween.Pause(gameObject);
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        held = true;
    }

    void OnMouseDrag()
    {
        // Only an object picked up with this component follows, so one added mid-press stays put.
        if (held)
        {
            Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
            transform.position = new Vector3(pointer.x, pointer.y, transform.position.z);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        string target = other.gameObject.name;
        bool plate = gameObject.name.StartsWith("plate");
        if (gameObject.name == "bottle" && target == "spanch")
        {
            Drop<PlateSoapLevel>("Scene2").dropsoap();
        }
        else if (plate && target == "platesoap" && PlateSoapLevel.counter % 2 != 0)
        {
            Drop<PlateSoapLevel>("Scene2").moveitem(gameObject.name);
        }
        else if (plate && target == "rack" && PlateSoapLevel.counter % 2 == 0)
        {
            Drop<PlateSoapLevel>("Scene2").PlateDg();
        }
        else if (plate && target == "table")
        {
            Drop<ClothLevel>("Scene3").clothDg();
        }
        else if (gameObject.name == "cloth" && target == "plate" + ClothLevel.counter)
        {
            Drop<ClothLevel>("Scene3").clothmove();
        }
        else if (gameObject.name.StartsWith("pl") && !plate && target == "shelf")
        {
            Drop<ClothLevel>("Scene3").DropNextPlate();
        }
        else if (plate && target == "cupboard")
        {
            Drop<DoorLevel>("Scene4").DropRemainingPlate();
        }
    }

    /// <summary>
    /// The sponge lathers the sink one step for each frame that it moves over it; a full foam ends the scrub.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (gameObject.name == "spanch" && other.gameObject.name == "platesoap" && transform.position != lastPosition)
        {
            tk2dSprite soap = other.gameObject.GetComponent<tk2dSprite>();
            soap.color = new Color(1f, 1f, 1f, soap.color.a + 0.01f);
            if (!scrubbing)
            {
                scrubbing = true;
                GameObject.Find("bubblepar").GetComponent<ParticleSystem>().Play();
            }
            if (soap.color.a >= 1)
            {
                Drop<PlateSoapLevel>("Scene2").spanchback();
            }
        }
        lastPosition = transform.position;
    }

    T Drop<T>(string scene) where T : MonoBehaviour
    {
        Destroy(this);
        return GameObject.Find(scene).GetComponent<T>();
    }
}
