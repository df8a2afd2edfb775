using UnityEngine;

/// <summary>Shows the energy out of 10 by scaling its bar and writing the value.</summary>
public class EnergyBar : MonoBehaviour
{
	public Transform bar;
	public TextMesh valueText;

	public void updateBar (float value)
	{
		if (bar != null)
		{
			bar.localScale = new Vector3(Mathf.Clamp01(value / EnergyManager.MAX_ENERGY), bar.localScale.y, bar.localScale.z);
		}
		if (valueText != null)
		{
			valueText.text = ((int)value).ToString() + "/" + EnergyManager.MAX_ENERGY;
		}
	}
}
