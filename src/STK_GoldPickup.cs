using UnityEngine;

public class STK_GoldPickup : MonoBehaviour {
	
	public int goldPickUpAmount;
	
	private GameObject STK_Inventory;
	
	void  OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player")
		{
		// Uses the same object name NPCchat looks up; the pickup is destroyed after one use.
		STK_Inventory = GameObject.Find ("Player_NPC Inventory");
		STK_Inventory.SendMessage ("GoldPickUp", goldPickUpAmount, SendMessageOptions.RequireReceiver);
		Destroy (gameObject);
		}
	}
}
