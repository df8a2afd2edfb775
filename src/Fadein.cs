/*
 * Each time the object is enabled, tweens every sprite in bg from colors[0] to colors[1] over time
 * seconds.
 */
using UnityEngine;

public class Fadein : MonoBehaviour
{
	public Color[] colors;

	public tk2dSprite[] bg;

	public float time = 5f;

	private void OnEnable()
	{
		LeanTween.value(gameObject, delegate(Color val)
		{
			for (int i = 0; i < bg.Length; i++)
			{
				bg[i].color = val;
			}
		}, colors[0], colors[1], time);
	}
}
