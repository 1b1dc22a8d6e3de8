// Replacements for third-party game assets that the scripts use: WeaponLauncher (a gun that spawns
// its projectile), DamageManager (health, death effect), TSSimpleCar (traffic car with its wreck)
// and FreeLookCam (a camera that follows its target). Only the members the game calls.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
    public GameObject Projectile;

    /// <summary>Launches one shot: a copy of Projectile at the launcher's pose.</summary>
    public void YesShoot()
    {
        if (Projectile != null) Instantiate(Projectile, transform.position, transform.rotation);
    }
}

public class DamageManager : MonoBehaviour
{
    public int HP = 100;
    public GameObject Effect;

    public void ApplyDamage(int damage)
    {
        if (HP <= 0) return;
        HP -= damage;
        if (HP <= 0) Dead();
    }

    /// <summary>Spawns the death effect at this object's pose.</summary>
    public void Dead()
    {
        if (Effect != null) Instantiate(Effect, transform.position, transform.rotation);
    }
}

public class TSSimpleCar : MonoBehaviour
{
    public GameObject DeadIts;
}

public class FreeLookCam : MonoBehaviour
{
    Transform target;

    public void SetTarget(Transform newTransform) { target = newTransform; }

    void Update()
    {
        if (target != null) transform.position = target.position;
    }
}
