using UnityEngine;

/// <summary>
/// The mission countdown. StartTimer arms it; it counts game time only while stop is false, and at
/// zero it stops and the level is lost.
/// </summary>
public class Timer : MonoBehaviour
{
	public bool stop = true;
	float timeLeft;

	public void StartTimer(float seconds)
	{
		timeLeft = seconds;
	}

	void Update()
	{
		if (!stop)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0)
			{
				stop = true;
				GameManager.instance.LoseDelay();
			}
		}
	}
}
