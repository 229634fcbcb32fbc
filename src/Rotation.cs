using UnityEngine;

public class Rotation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        gameObject.transform.Rotate(new Vector3(0, 0, 5f));
        // At 20 degrees per second, -15000 lasts about 750 seconds and then stops; there is no
        // loop type.
        iTween.RotateTo(gameObject, iTween.Hash("z", -15000f, "speed", 20f, "easeType", iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
