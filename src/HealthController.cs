using UnityEngine;

/// <summary>Health of the player or an enemy; an enemy brought to 0 counts as killed, a player
/// brought to 0 dies and the game is over.</summary>
public class HealthController : MonoBehaviour
{
	public float health = 100f;

	public void getHitWithDamage (float damage, int type, bool flag)
	{
		if (health <= 0)
		{
			return;
		}
		health = Mathf.Max(0, health - damage);
		if (health <= 0 && gameObject.tag == Constants.TANK3D_TAG_ENEMY)
		{
			Constants.enemieskilledinSession++;
		}
		Controller3DExample player = GetComponent<Controller3DExample>();
		if (health <= 0 && player != null)
		{
			player.isDead = true;
			GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>().gameOver();
		}
	}
}
