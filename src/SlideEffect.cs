/*
 * After a 0.5 s delay, rotates the object on the given axis with iTween, clearing the static
 * isSlideEffectDone flag while it runs, then removes this component once the given time has
 * passed.
 */
using System.Collections;
using UnityEngine;

public class SlideEffect : MonoBehaviour
{
    /// <summary>
    /// The flag is static, so a single value is shared by all SlideEffect instances.
    /// </summary>
    public static bool isSlideEffectDone = true;
    float angle;
    float time;
    float speed;
    string axis;

    public SlideEffect(float angle, float time, float speed, string axis)
    {
        this.angle = angle;
        this.time = time;
        this.axis = axis;
        this.speed = speed;
    }

    void Start()
    {
    }

    IEnumerator slideEffect(float angle, float time,float speed, string axis)
    {
        isSlideEffectDone = false;
        yield return new WaitForSeconds(.5f);
        iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time, "speed",speed,"onComplete", "rotateDone", "onCompleteTarget", gameObject));
        yield return new WaitForSeconds(time);
        Destroy(gameObject.GetComponent<SlideEffect>());
    }

    public static void rotateDone()
    {
        isSlideEffectDone = true;
    }

    ~SlideEffect()
    {
        angle = 0;
        speed = 0;
        time = 0;
        axis=null;
    }
   void Update()
    {
   }

}
