/*
 * Moves the object 0.2 units toward positive x and back in an endless half-second eased ping-pong,
 * set up once in Start.
 */
using UnityEngine;

public class LeftArrowEffect : MonoBehaviour
{
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x + .2f, gameObject.transform.position.y, 0), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));
    }
    void Update()
    {

    }
}
