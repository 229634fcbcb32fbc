using UnityEngine;

public class arrowneweffect : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Bobs 0.2 diagonally down-left and back forever.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x - .2f, gameObject.transform.position.y - .2f, 0), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));
    }
}
