/*
 * Makes a GUIText rise by scroll units per second while its alpha falls from 1 to 0 over duration
 * seconds, then destroys its object.
 */
using UnityEngine;

public class STK_GUITextFloating : MonoBehaviour {

	public float alpha;
	
	public Color color = new Vector4 (0.8f, 0.8f, 0.0f, 1.0f);
	
	public float scroll = 0.05f;
	
	public float duration = 1.5f;
	
	private Vector3 pos;
	
	private Color newColor;
	
	void  Start ()
	{
		pos = transform.position;
		newColor = color;
		guiText.material.color = color;
		alpha = 1;
	}
		
	
	void  Update ()
	{
		if (alpha > 0)
		{
		pos.y += scroll * Time.deltaTime;
		transform.position = pos;
		
		// With duration 1.5 each frame removes deltaTime/1.5, so alpha reaches zero after about
		// 1.5 seconds.
		alpha -= (Time.deltaTime / duration);
		
		newColor.a = alpha;
		
		guiText.material.color = newColor;
		}
		else
		{
		Destroy (gameObject);
		}
		
	}
}
