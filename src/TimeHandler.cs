using UnityEngine;

public class TimeHandler : MonoBehaviour
{
    tk2dTextMesh timer;
    public float f_Munites;
    public float f_Miliseconds;
    public float f_Seconds = 50f;
    // Use this for initialization
    void Start()
    {
        // Requires a tk2dTextMesh on the same object.
        timer = gameObject.GetComponent<tk2dTextMesh>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
