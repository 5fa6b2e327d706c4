/*
 * Turns this particle system's collisions into damage: enemies go through EnemyController, and
 * objects tagged "car" or "container" go through CarDamage; an optional hit effect is then moved
 * and played.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletScript : MonoBehaviour{

	public float damage;
	public Transform hitEffect; 

	ParticleSystem part;
	List<ParticleCollisionEvent> collisionEvents; 

    void Start()
    {

		part = GetComponent<ParticleSystem>();
        collisionEvents = new List<ParticleCollisionEvent>();

    } //end Start()

    void OnParticleCollision(GameObject other)
    {

		// Refills the reused list with this object's collision events, which supply the hit
		// position below.
		part.GetCollisionEvents(other, collisionEvents);

        if (other.CompareTag ("Enemy"))
        {
            other.GetComponent<EnemyController>().ReduceEnemyHealth(damage);
		}
        else if(other.CompareTag("car"))
        {
            other.GetComponent<CarDamage>().ReduceCarHealth(damage);
        }
        else if (other.CompareTag("container"))
        {
            other.GetComponent<CarDamage>().ReduceCarHealth(damage);
        }

        if (hitEffect)
        {

            // Only the first collision event's intersection point places the effect.
            hitEffect.position = collisionEvents[0].intersection; 
            hitEffect.GetComponent<ParticleSystem>().Play();

        } //if

    } //end OnParticleCollision()

} //end class
