using System.Collections;
using UnityEngine;

/// <summary>A short white flash through the CameraFade on this object.</summary>
public class FlashBang : MonoBehaviour
{
	public float flashTime = 0.2f;

	public void MineHit ()
	{
		StartCoroutine(Flash());
	}

	IEnumerator Flash ()
	{
		CameraFade fade = GetComponent<CameraFade>();
		fade.SetScreenOverlayColor(new Color(1, 1, 1, 1));
		yield return new WaitForSeconds(flashTime);
		fade.StartFade(new Color(1, 1, 1, 0), flashTime);
	}
}
