/*
 * Applies head-shot damage to the root's DamageManager: bullet damage times DamageMult (default 3,
 * so Damage 25 applies 75) with Suffix 2, plus distance and push force.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Head : AS_BulletHiter {

    public DamageManager damageManage = null;
    public int Suffix = 2;
    public float DamageMult = 3f;
    // Use this for initialization
    void Start()
    {

        if (damageManage == null)
        {
            damageManage = this.RootObject.GetComponent<DamageManager>();
        }
    }

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        var dist = Vector3.Distance(bullet.pointShoot, hit.point);

        // Without a manager the hit still plays audio and runs the base handling.
        if (damageManage)
        {
            var damage = (int)(bullet.Damage * DamageMult);
            damageManage.ApplyDamage(damage,
                bullet.transform.forward *bullet.HitForce, dist, Suffix);
        }

        AddAudio(hit.point);
        base.OnHit(hit, bullet);
    }
}
