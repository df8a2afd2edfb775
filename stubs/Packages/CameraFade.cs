// Stand-in for CameraFade (a community screen-fade script): an overlay colour that fades over
// time. Own code; nothing is drawn.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	public Color currentScreenOverlayColor = new Color(0, 0, 0, 0);
	Color startColor, targetColor;
	float duration, passed;

	public void SetScreenOverlayColor(Color color)
	{
		currentScreenOverlayColor = targetColor = color;
		duration = 0;
	}

	public void StartFade(Color newScreenOverlayColor, float fadeDuration)
	{
		startColor = currentScreenOverlayColor;
		targetColor = newScreenOverlayColor;
		duration = fadeDuration;
		passed = 0;
		if (fadeDuration <= 0) SetScreenOverlayColor(newScreenOverlayColor);
	}

	void Update()
	{
		if (duration <= 0) return;
		passed += Time.deltaTime;
		currentScreenOverlayColor = Color.Lerp(startColor, targetColor, passed / duration);
		if (passed >= duration) duration = 0;
	}
}
