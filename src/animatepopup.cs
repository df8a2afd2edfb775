using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class animatepopup : MonoBehaviour
{
    public Vector3[] positions;
    int index = 0;
    public float interval;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Animateflare());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Animateflare()
    {
        while (true)
        {
            // The tween lasts as long as the wait, so moves chain end to end and wrap through
            // positions. An empty array throws on the modulo.
            LeanTween.moveLocal(this.gameObject, positions[index % positions.Length], interval);

            yield return new WaitForSeconds(interval);
            index++;
        }
    }
}
