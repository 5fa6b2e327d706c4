/*
 * Runs a stationary enemy that, while its target is within range, turns to face it on the Y axis
 * only, fires bullets and gun sounds on separate cooldowns and plays a shooting animation. Leaving
 * range clears the Shoot flag and rearms the one-time start, so the animation replays on return.
 * ReduceEnemyHealth mirrors health on a slider and, on the first drop to zero, plays the death
 * trigger, hides the canvas, disables one collider, unparents, spawns a blast and destroys itself
 * after 3 s.
 */
using UnityEngine.UI;
using UnityEngine;

public class EnemyFireGrounded : MonoBehaviour
{

	public GameObject bullet;
	public Transform bulletSpawnLocation;
	public float fireRate;

	public float fireRateSound;
	private float nextFireTime;
	private float nextFireTimeSound;

	public AudioClip gunSound;

	private AudioSource audioSource;

	private bool startFire;

	public float maxRange;
	public Transform target;

	private Animator anime;

	private Vector3 playerPos;

	private bool isInRange;
	public float enemyHealth;
    public GameObject mainCanvas;

	public Slider healthSlider;

	private bool dead;

	public GameObject blast;

    bool triggerAnime = true;

	void Start()
	{
		audioSource = GetComponent<AudioSource>();
		anime = GetComponent<Animator>();
	}

	void Update()
	{
		mainCanvas.transform.LookAt(target);
		playerPos = target.position - transform.position;
		// maxRange is compared with the squared distance, so a maxRange of 100 means a reach of 10
		// units.
		if (playerPos.sqrMagnitude < maxRange)
		{
			isInRange = true;
		}
		else
		{
			isInRange = false;
		}
        if(!isInRange)
        {
            StopAnimation();
        }
		// A dead enemy still in range returns here, so it neither aims nor fires while its death
		// plays.
		if (!isInRange || dead)
        {
			return;
		}
		transform.LookAt(target);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

		bulletSpawnLocation.LookAt(target);
		bulletSpawnLocation.eulerAngles = new Vector3(0, bulletSpawnLocation.eulerAngles.y, 0);

		if (Time.time > nextFireTime + fireRate)
		{
			nextFireTime = Time.time;
			Instantiate(bullet, bulletSpawnLocation.position, bulletSpawnLocation.rotation);
			nextFireTime += fireRate;
		}
		if (Time.time > nextFireTimeSound + fireRateSound)
		{
			nextFireTimeSound = Time.time;
			if (audioSource)
			{
				audioSource.PlayOneShot(gunSound);
			}
			nextFireTimeSound += fireRateSound;
		}

        if(triggerAnime)
        {
            triggerAnime = false;
            StartAnimation();
        }
	}

	public void ReduceEnemyHealth(float damage)
	{
		enemyHealth -= damage;
		healthSlider.value = enemyHealth;
		if (enemyHealth <= 0 && !dead)
		{
			dead = true;
			if (anime)
			{
				anime.SetTrigger("Dead");
			}
            mainCanvas.SetActive(false);

			if (GetComponent<CapsuleCollider>())
			{
				GetComponent<CapsuleCollider>().enabled = false;
			}
			else if (GetComponent<BoxCollider>())
			{
				GetComponent<BoxCollider>().enabled = false;
			}
			transform.parent = null;

			GameObject go = Instantiate(blast, transform.position, transform.rotation);
			Destroy(go, 2);

			Destroy(gameObject, 3);
		}
	}

	void StartAnimation()
	{
		startFire = true;
		if (anime)
		{
			anime.SetBool("Shoot", true);
		}
	}

	void StopAnimation()
	{
		startFire = false;
		if (anime)
		{
			anime.SetBool("Shoot", false);
		}
        triggerAnime = true;
	}
}
