/*
 * Pulses the object to 1.1 scale on x and y and back, 0.5 seconds each way, forever.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour
{
    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1.5f / 3, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
    }
}
