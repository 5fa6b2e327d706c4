using UnityEngine;

public class LevelObjectives : MonoBehaviour
{
	public string Mission;
	public float MissionTime;
	public GameObject[] Objectives;
}
