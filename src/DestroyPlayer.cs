/*
 * Ends the game two seconds after the player hits this object: a plane striking it while forward
 * input exceeds 0.4, or a character or car touching an object tagged sea.
 */
using UnityEngine;

public class DestroyPlayer : MonoBehaviour
{

	public GameObject blast;

	void OnCollisionEnter(Collision other)
	{
		// The plane case tests the colliding object's controller, while the sea cases test the
		// active player's, and only the first matching branch runs.
		if (other.transform.CompareTag("Player") && other.transform.GetComponent <PlaneController>() != null &&GameManager.instance.forwardInput>0.4f)
		{
			GameManager.instance.activePlayer.SetActive(false);
			GameObject go = Instantiate(blast, GameManager.instance.activePlayer.transform.position, GameManager.instance.activePlayer.transform.rotation);
			Destroy(go, 2);
			// Invoke finds callGameOver by name, so renaming that method silently stops the
			// game-over call.
			Invoke("callGameOver", 2f);

		}
		else if (gameObject.tag == "sea" && other.transform.CompareTag("Player") && GameManager.instance.activePlayer.GetComponent<PlayerController>() != null)
		{
				GameManager.instance.activePlayer.GetComponent <Animator>().SetTrigger("Dead");
				Invoke("callGameOver", 2f);
		}
		else if (gameObject.tag == "sea" && other.transform.CompareTag("Player") && GameManager.instance.activePlayer.GetComponent <RCC_CarControllerV3>() != null)
		{
			GameManager.instance.activePlayer.SetActive(false);
			GameObject go = Instantiate(blast, GameManager.instance.activePlayer.transform.position, GameManager.instance.activePlayer.transform.rotation);
			Destroy(go, 2);
			Invoke("callGameOver", 2f);
		}
	}

	void callGameOver()
    {
		GameManager.instance.GameOver(false);
	}

}
