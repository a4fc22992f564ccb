using UnityEngine;

/// <summary>
/// A shot. When it starts it flies along its forward: the first collider in its way gets the hit,
/// where it takes hits, and the bullet is gone.
/// </summary>
public class AS_Bullet : MonoBehaviour {

	public int Damage = 20;
	public float HitForce = 100f;
	public Vector3 pointShoot;

	void Start()
	{
		pointShoot = this.transform.position;
		RaycastHit hit;
		if (Physics.Raycast(this.transform.position, this.transform.forward, out hit))
		{
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
			if (hiter != null && !hiter.Suspended)
			{
				hiter.OnHit(hit, this);
			}
		}
		Destroy(this.gameObject);
	}
}
