/*
 * Schedules destruction of its game object timeOut seconds after Awake; timeOut is read only then.
 */
using UnityEngine;

public class DestroyScript : MonoBehaviour {
    private bool detachChildren;
    public float timeOut = 1f;

    private void Awake() {
        this.Invoke("DestroyNow", this.timeOut);
    }

    private void DestroyNow() {
        if (this.detachChildren)
            transform.DetachChildren();
        DestroyObject(gameObject);
    }
}
