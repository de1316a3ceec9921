using UnityEngine;

 /// <summary>
 /// Start also runs in edit mode, so with testMode set the bar shows the starting health while
 /// editing.
 /// </summary>
 [ExecuteInEditMode()]
 public class STK_PlayerHealth : MonoBehaviour {

    public float maxHealth;
    public float currentHealth;
    public GameObject healthGUITexture;

    [Range (0.0f, 1.0f)]
    public float xScaleSlider;

    [Range (0.0f, 1.0f)]
    public float yScaleSlider;

    public string playerObjectName;
    private GameObject player;
    public GameObject gameOverObject;

    public Transform GUITextDamage;
    public Transform GUITextHealth;

    [Range (0.0f, 1.0f)]
    public float GUIText_X;

    [Range (0.0f, 1.0f)]
    public float GUIText_Y;

    public bool testMode = true;

     // Use this for initialization
     void Start () {
        if(testMode){
        // Clamped to 0..1 so overheal or negative health never stretches or flips the bar: 25 of
        // 100 with xScaleSlider 0.8 gives x scale 0.2.
        float t = Mathf.Clamp01 (currentHealth / maxHealth);
        Vector2 temp;
     	temp.x = xScaleSlider * t;
     	temp.y = yScaleSlider ;
     	healthGUITexture.transform.localScale = temp;
     	}
    }//end start
 
    //apply damage
    void ApplyDamage (float damage) {
    	// Health may go below zero; the bar clamps it and UpdateGUI then triggers Die.
    	currentHealth -= damage;
		SpawnPts(damage, GUIText_X, GUIText_Y);
    }//end apply damage
    
    //apply health
    void ApplyHealth (float health) {
    	currentHealth += health;
    	
    	//limit the health
    	if(currentHealth > maxHealth){
    		currentHealth = maxHealth;
    	}//end if
    	
		//create a GUI Text to indicate the amount of health gained
		SpawnPtsH(health, GUIText_X, GUIText_Y);
    }//end apply health
    
    void SpawnPtsH (float points, float x, float y) {
    	
    	// GUIText positions are viewport fractions; the clamp keeps the number on screen.
    	x = Mathf.Clamp(x, 0.05f, 0.95f);
    	y = Mathf.Clamp(y, 0.05f, 0.9f);
    	
      	Transform gt = (Transform)Instantiate(GUITextHealth, new Vector3(x, y, 0), Quaternion.identity);
      	gt.guiText.text = points.ToString();
    }//end method
    
    void SpawnPts (float points, float x, float y) {
    	
    	x = Mathf.Clamp(x, 0.05f, 0.95f);
    	y = Mathf.Clamp(y, 0.05f, 0.9f);
    	
      	Transform gt = (Transform)Instantiate(GUITextDamage, new Vector3(x, y, 0), Quaternion.identity);
      	gt.guiText.text = points.ToString();       
    }//end spawn pts
 
    //die
    void Die () {
    	// GameObject.Find only finds active objects by exact name.
    	player = GameObject.Find(playerObjectName);
    	player.SetActive(false);
    	
    	//activate game over object if one exists
		if(gameOverObject != null){
			gameOverObject.SetActive(true);	
		}//end if 
    	
		//disable the health gui object
		gameObject.SetActive(false);

	}//end die

    /// <summary>
    /// LateUpdate so damage or healing applied during this frame's Update is shown the same frame.
    /// </summary>
    void LateUpdate () {
    	UpdateGUI();
    }//end update
 
    //update gui
    void UpdateGUI () {
    
	    float t = Mathf.Clamp01 (currentHealth / maxHealth);
	    Vector2 temp;
    	temp.x = xScaleSlider * t;
    	temp.y = yScaleSlider ;
    	healthGUITexture.transform.localScale = temp;

    	//if the player is dead
    	if (currentHealth <= 0 && Application.isPlaying) { 
    		Die();
    	    	
    	}//end if   

    }//end update
 
 }//end class
