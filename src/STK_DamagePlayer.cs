/*
 * Damages the player through the "Health Bar" object: damage once on entering this trigger, then
 * damageOverTime on every physics step the player stays inside.
 */
using UnityEngine;

public class STK_DamagePlayer : MonoBehaviour
{
	
	public float damage;
	public float damageOverTime;
	
	private GameObject healthBar;
	
	void  Start ()
	{
		healthBar = GameObject.Find ("Health Bar");
	}
	
    void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			healthBar.SendMessage ("ApplyDamage", damage,SendMessageOptions.RequireReceiver);
		}
	}
	
	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			healthBar.SendMessage ("ApplyDamage", damageOverTime,SendMessageOptions.RequireReceiver);
		}
	}
}
