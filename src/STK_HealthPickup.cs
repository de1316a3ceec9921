/*
 * Heals the player through ApplyHealth on the "Health Bar" object: health once on entering this
 * trigger, healthOverTime each physics step while inside, and the pickup is destroyed after the
 * first heal unless destroyOnCollision is off.
 */
using UnityEngine;

public class STK_HealthPickup : MonoBehaviour {
	
	public float health;
	public float healthOverTime;
	
	public bool destroyOnCollision = true;
	
	private GameObject healthBar;
	
	void  Start ()
	{
		healthBar = GameObject.Find ("Health Bar");
	}
	
	
	void  OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
		healthBar.SendMessage ("ApplyHealth", health,SendMessageOptions.RequireReceiver);
		
		if (destroyOnCollision)
		{
		Destroy (gameObject);
		}
		}
	}
	
	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
		healthBar.SendMessage ("ApplyHealth", healthOverTime,SendMessageOptions.RequireReceiver);
		}
	}
	
}
