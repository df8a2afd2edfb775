/*
 * Lights the objects in Lights_List one step at a time, spreading outward from a start index in
 * both directions, with an optional sound on each step. Start lights the list from index 0 after
 * one second, but only on the level set in isNeedTurnOnonStart. Other code can call turn_lights_on
 * with any start index.
 */
using UnityEngine;
using System.Collections;

public class turnLightsOn : MonoBehaviour {

    public AudioClip lightsOn;
    public GameObject[] Lights_List;
	public bool isNeedToPlaySound = false;
	public int isNeedTurnOnonStart;
    int start_position;
    public AudioSource audioSrc;
	int totalLights;
    // Use this for initialization
    IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		totalLights = Lights_List.Length;
		if(Constants.Selected_Level == isNeedTurnOnonStart)
      	  {
      	      turn_lights_on(0);
     	   }	
	}
	
    // Update is called once per frame
    void Update()
    {

    }

    public void turn_lights_on(int start_number)
    {
		Debug.Log("turn lights On");
        start_position = start_number;
        StartCoroutine(turnOn());
    }
    /// <summary>
    /// Each step i lights start_position+i and start_position-i. For example, with 5 lights and a
    /// start of 2, step 0 lights 2, step 1 lights 3 and 1, and step 2 lights 4 and 0. Steps 3 and 4
    /// light nothing. All steps still take 0.5 seconds each.
    /// </summary>
    IEnumerator turnOn()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < Lights_List.Length; i++)
        {
			Debug.Log("Value of i: "+i);
            int number = i + start_position;
            if (number < Lights_List.Length)
            {
                Lights_List[number].SetActive(true);
                totalLights -=1;
            }
            number = start_position - i;
            if (i > 0 && number >= 0)
            {
                Lights_List[number].SetActive(true);
                totalLights -=1;
            }
		
			// totalLights is counted down once per light lit, so in the 5-light example it goes 5,
			// 4, 2, 0. The sound still plays on the two empty steps, because 0 is not below zero.
			if(isNeedToPlaySound && totalLights>=0)
			{
				       audioSrc.Play();
			}
            yield return new WaitForSeconds(0.5f);
        }
    }
}
