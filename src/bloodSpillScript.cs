/*
 * Starts the blood decal at zero scale and, on spillBloodHandler, grows it one second later to a
 * random size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bloodSpillScript : MonoBehaviour
{
    public GameObject bloodSpill;
    // Start is called before the first frame update
    void Start()
    {
        bloodSpill.transform.localScale = new Vector3(0f, 0f, 0f);
    }

    public void spillBloodHandler()
    {
        StartCoroutine(spillBlood());
    }

    public IEnumerator spillBlood()
    {
        yield return new WaitForSeconds(1f);
        // Each axis gets its own scale from 0.2 to 0.4, reached over a 3 to 6 second tween.
        Vector3 scaleTo = new Vector3(Random.Range(0.2f,0.4f), Random.Range(0.2f, 0.4f), Random.Range(0.2f, 0.4f));
        LeanTween.scale(bloodSpill, scaleTo, Random.Range(3f, 6f));
    }
}
