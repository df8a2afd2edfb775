/*
 * Turns the object toward the main camera every frame and, when isPointer is set, bobs it up and
 * down by magnitude in an endless one-second ping-pong tween.
 */
using UnityEngine;

public class SceneToUIPosition : MonoBehaviour {

    Camera mainCam;

    [SerializeField]
    bool isPointer;
    [SerializeField]
    float magnitude = 5f;

    void Start(){
        mainCam = Camera.main;
        if (true == isPointer){
            LeanTween.moveLocalY(this.gameObject, transform.localPosition.y + magnitude, 1f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong();
        }
    }
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(this.mainCam.transform);
    }
}
