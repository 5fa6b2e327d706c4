/*
 * Tracks a car's health; the first time it reaches zero it spawns a 2 s blast, swaps the first
 * child's material, reports the kill and unparents.
 */
using UnityEngine;

public class CarDamage : MonoBehaviour
{

	public float health = 100f;

	public GameObject blast;
	public Material CarDamagedMesh;
	private bool dead;

	public void ReduceCarHealth(float damage)
	{
		health -= damage;
		if (health <= 0)
		{
			health = 0;
			if (!dead)
			{
				dead = true;
				GameObject go = Instantiate(blast, transform.position, transform.rotation);
				Destroy(go, 2);
				transform.GetChild(0).GetComponent <MeshRenderer>().material = CarDamagedMesh;
				// Must run before SetParent(null), since updateSubObjective reads the car's
				// current parent.
				GameManager.instance.updateSubObjective(gameObject);
				transform.SetParent(null);
			}
		}
	}
}
