/*
 * On contact with a Player-tagged collider, adds goldPickUpAmount through GoldPickUp on the
 * "Player_NPC Inventory" object and destroys this pickup.
 */
using UnityEngine;

public class STK_GoldPickup : MonoBehaviour {
	
	public int goldPickUpAmount;
	
	private GameObject inventory;
	
	void  OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player")
		{
		inventory = GameObject.Find ("Player_NPC Inventory");
		inventory.SendMessage ("GoldPickUp", goldPickUpAmount, SendMessageOptions.RequireReceiver);
		Destroy (gameObject);
		}
	}
}
