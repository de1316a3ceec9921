/*
 * On touching a Player-tagged collider, sends experience to ApplyExp on the "Leveling System"
 * object and destroys this pickup, so it pays once.
 */
using UnityEngine;

public class STK_ExperiencePickup : MonoBehaviour {

	public int experience;
	
	
	private GameObject levelingSystem;
	
	void  OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player")
		{
			levelingSystem = GameObject.Find ("Leveling System");
			levelingSystem.SendMessage ("ApplyExp", experience, SendMessageOptions.RequireReceiver);
			Destroy (gameObject);
		}
	}
}
