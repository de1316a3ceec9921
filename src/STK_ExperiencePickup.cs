using UnityEngine;

public class STK_ExperiencePickup : MonoBehaviour {

	public int experience;
	
	
	private GameObject STK_ExperienceAndLevelSystem;
	
	void  OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player")
		{
			// The lookup is by exact object name at pickup time. The pickup is destroyed, so
			// experience is given once.
			STK_ExperienceAndLevelSystem = GameObject.Find ("Leveling System");
			STK_ExperienceAndLevelSystem.SendMessage ("ApplyExp", experience, SendMessageOptions.RequireReceiver);
			Destroy (gameObject);
		}
	}
}
