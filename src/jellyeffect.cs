using UnityEngine;

public class jellyeffect : MonoBehaviour
{
    void Start()
    {
        // Squashes to 1.1 wide and 0.9 high over 0.5 seconds each way, forever.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.pingPong));
    }
}
