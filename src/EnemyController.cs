/*
 * Drives an enemy that faces its target and shoots while the target's PlayerController has
 * deadOnce set, and otherwise clears the PlayerInRange flag a single time. Shooting needs a
 * Player-tagged rigidbody with ThirdPersonUserControl inside the radius sphere. ReduceEnemyHealth
 * clamps at zero and, on the first drop there, triggers the death animation, reports the kill to
 * GameManager and destroys the object after 2 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class EnemyController : MonoBehaviour {

    private Rigidbody rb;
    public Transform target;

    private Animator enemy_Anim;

    public GameObject bullet;
    public Transform bulletSpawnLocation;
    public float fireRate;

    public float fireRateSound;
    private float nextFireTime;
    private float nextFireTimeSound;

    public float enemyHealth;
    public Slider healthSlider;

    public bool enemyDead;
    private bool once = true;

    public      float radius = 10;

	void Start ()
    {
        enemy_Anim = GetComponent<Animator>();
	}

    void Update()
    {
        if (target.GetComponent<PlayerController>().deadOnce)
        {
			isPlayerInRadius ();            
			LookAtPlayer();
        }

		if (!target.GetComponent<PlayerController>().deadOnce)
		{
            if(once)
            {
                once = false;
				enemy_Anim.SetBool("PlayerInRange", false);
			}
		}

    }

    private void LookAtPlayer()
    {
        transform.LookAt(target);
    }

    private void isPlayerInRadius()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius);

        // Each matching collider calls StartShooting, but the first call moves nextFireTime
        // forward, so at most one bullet leaves per frame.
        foreach (var hitCollider in colliders)
        {
            rb = hitCollider.GetComponent<Rigidbody>();
            if (rb != null)
            {
				if (rb.gameObject.GetComponent<ThirdPersonUserControl>() != null && rb.gameObject.tag == "Player")
				{
					enemy_Anim.SetBool("PlayerInRange", true);
					StartShooting();
				}
            }
        }
    }

    private void StartShooting()
    {
		bulletSpawnLocation.LookAt(target);
		bulletSpawnLocation.eulerAngles = new Vector3(0, bulletSpawnLocation.eulerAngles.y, 0);

        // nextFireTime holds the last shot time plus fireRate, and this test adds fireRate again:
        // with fireRate 0.5, a shot at 10 s stores 10.5, so the next shot needs Time.time above
        // 11.
        if (Time.time > nextFireTime + fireRate)
        {
			nextFireTime = Time.time;
			Instantiate(bullet, bulletSpawnLocation.position, bulletSpawnLocation.rotation);
			nextFireTime += fireRate;
        }

		if (Time.time > nextFireTimeSound + fireRateSound)
		{
        	nextFireTimeSound = Time.time;
			nextFireTimeSound += fireRateSound;
		}
    }

	public void ReduceEnemyHealth(float damage)
	{
		enemyHealth -= damage;
		if (enemyHealth <= 0)
		{
			enemyHealth = 0;
			if (!enemyDead)
			{
				enemyDead = true;
				if (enemy_Anim)
				{
					enemy_Anim.SetTrigger("EnemyDead");
				}
				GameManager.instance.updateSubObjective(gameObject);
				Destroy(gameObject, 2f);
			}
		}
	}
}
