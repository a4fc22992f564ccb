using UnityEngine;

/// <summary>
/// Hit points of a target that takes damage; at zero or below the target dies and is gone.
/// </summary>
public class DamageManager : MonoBehaviour {

	public int HP = 100;

	public void ApplyDamage(int damage, Vector3 force, float distance, int suffix)
	{
		HP -= damage;
		if (HP <= 0)
		{
			Destroy(this.gameObject);
		}
	}
}
