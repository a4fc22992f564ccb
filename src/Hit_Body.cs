/*
 * Turns a bullet hit on this capsule into body damage on the root's DamageManager, scaled by
 * DamageMult and passed with shot distance, push force and Suffix, then plays audio and runs the
 * shared hit handling.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter
{
    public int Suffix = 0;
    public DamageManager damageManage = null;
    public float DamageMult = 1f;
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

        if (damageManage)
        {
            // The cast truncates toward zero, so Damage 25 with a multiplier of 1.5 gives 37.
            var damage = (int)(bullet.Damage * DamageMult);
            damageManage.ApplyDamage(damage,
                bullet.transform.forward * bullet.HitForce, dist, Suffix);
        }
        AddAudio(hit.point);
        base.OnHit(hit, bullet);
    }
}
