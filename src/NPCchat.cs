/*
 * Runs an NPC conversation shown page by page in a GUIText, with an optional merchant shop. A
 * Player-tagged collider entering the trigger, or a click within distanceToChat, starts
 * StartScrolling, which types chatPages[currentLine] character by character and switches chat box
 * GUITextures on and off. Update tints the NPC by player distance, advances or ends pages on
 * Fire1, and resets the chat when the player leaves range. talking, textIsScrolling, currentLine
 * and shopScene are shared by Update, the coroutine and OnGUI, which shows shop buttons on the
 * page set by openShopScene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Update also runs while editing, so with a player assigned the NPC's material colour follows the
/// distance in the editor too; Awake's work is limited to play mode.
/// </summary>
[ExecuteInEditMode]
public class NPCchat : MonoBehaviour
{		
		[Tooltip ("First and Third Person configuration options.\nMerchant Settings.")]
		public Settings _Settings;

		[Tooltip ("Enable or disable chat on collision.")]
		public bool chatOnCollision;
		
		[Tooltip ("Transform must have a tag set to: Player and have a collider attached.\n*Player is looked up in the start function.\n*You can disable player lookup in Settings.")]
		public Transform player;
		
		[Tooltip ("A GUIText game object in your scene that will be used to display the chat text.")]
		public GUIText chatGUIText;
		
		/// <summary>
		/// Each character waits textScrollSpeed/100 seconds: 10 gives 0.1 s, so a 40-character page
		/// types out in about 4 seconds.
		/// </summary>
		[HideInInspector]
		public int textScrollSpeed = 10;
		
		//how far away the player has to be to chat
		[HideInInspector]
		public int distanceToChat = 5;
		
		[Range (1, 10)]
		[HideInInspector]
		public  int pagesOfChat;
		
		/// <summary>
		/// StartScrolling shows chatBoxes[k] while typing page k, for pages 0 to 9, so this needs
		/// at least as many entries as pages shown, up to ten.
		/// </summary>
		[HideInInspector]
		public GUITexture[] chatBoxes;
		
		[TextArea (3, 5)]
		[HideInInspector]
		public string[] chatPages;
		
		private GameObject NPCinventory;
		
		/// <summary>
		/// True from the start of a chat until the last page is dismissed or the player leaves
		/// range; the coroutine stops typing once it is false.
		/// </summary>
		private bool talking;
		
		//chat scrolls by character
		private bool textIsScrolling;
		
		//controls the scrolling of the text
		private int currentLine;
		
		//flag for loading the shop scene
		private bool shopScene;
		
		//flag to end the chat page on collision
		private bool endChatPage;
		
		public void  Awake ()
		{
		   if(Application.isPlaying)
			{
				_Settings._MerchantOptions.editButtons = false;
				if (!_Settings.disablePlayerLookup)
				{
				// Needs an object tagged Player in the scene; with none, FindGameObjectWithTag
				// returns null and reading transform throws.
				player = GameObject.FindGameObjectWithTag ("Player").transform;
				}
				if (_Settings._MerchantOptions.enableMerchant)
				{
				//the name NPC Inventory is the name of the prefab, if you change this it wil fail to find this object
				NPCinventory = GameObject.Find ("Player_NPC Inventory");
				
				// Unity objects convert to bool as not-null, so this holds only when a merchant
				// skin is assigned.
				if (!_Settings._MerchantOptions.merchantSkin == false)
				{
				// Button rectangles are computed once here from the current screen size.
				CaltulateScales();
				}
				}
			
			for (int i = 0; i < chatBoxes.Length; i++)
			{
				if (chatBoxes[i] == null)
				{
				print ("NPC Chat: You need to assign a GUITexture for one or more of your chat boxes.");
				}
				else
				chatBoxes[i].enabled = false;
			}   
			
			chatGUIText.text = string.Empty;
			}
		}
		
		
		void OnDrawGizmosSelected () 
		{ 
			Gizmos.color = Color.cyan;
			Gizmos.DrawWireSphere(transform.position, distanceToChat); 
			
		}
		void  Update ()
		{
			if (gameObject.renderer.sharedMaterials[0] != null)
			{
			
				if (!player == false)
				{
			       // Green inside range, black outside; at exactly distanceToChat both branches
			       // run, so the tint ends black and any chat is closed.
			       float distTo = Vector3.Distance (player.position, transform.position);
					if (distTo <= distanceToChat)
					{
						gameObject.renderer.sharedMaterials[0].color = Color.green;
					}
					
					
					if (distTo >= distanceToChat)
					{
						gameObject.renderer.sharedMaterials[0].color = Color.black;
			
						// Leaving range mid-chat resets the conversation to page 0 with the shop
						// closed and controls back on; a running StartScrolling sees talking false
						// and stops typing.
						if (talking)
						{
						  if (chatGUIText == null)
							{
							print ("NPC Chat: You need to assign a GUIText Object to display your text.");
							}
						  chatGUIText.text = string.Empty;
						 if (shopScene)
							{
							shopScene = false;
							}
						  talking = false;
						  textIsScrolling = false;
						  currentLine = 0;
						  EnablePlayerControls();
						for (int i = 0; i < chatBoxes.Length; i++)
							{
							chatBoxes[i].enabled = false;
							}
						}						
					}
				}
			}
			if (talking)
			{
				// While the shop page is open Fire1 is ignored; only the shop's third button moves
				// on.
				if (!shopScene)
				{
			
					if (Input.GetButtonDown ("Fire1") || endChatPage)
					{
					    endChatPage = false;
						// A press during typing shows the whole page; clearing textIsScrolling
						// makes the coroutine stop appending.
						if (textIsScrolling)
						{
							chatGUIText.text = chatPages[currentLine];
							textIsScrolling = false;
						}
						else
						{
							// With three pages, presses after pages 0 and 1 advance, and the press
							// after page 2 ends the chat.
							if (currentLine < chatPages.Length - 1)
							{
								currentLine++;
								// The older coroutine, if still waiting, sees currentLine differ
								// from its startLine and appends no more text.
								StartCoroutine (StartScrolling());
							}
							else
							{
								currentLine = 0;
								if (chatGUIText == null)
								{
								print ("NPC Chat: You need to assign a GUIText Object to display your text.");
								}
								chatGUIText.text = string.Empty;
								talking = false;
								EnablePlayerControls();
								for (int i = 0; i < chatBoxes.Length; i++)
								{
									chatBoxes[i].enabled = false;
								}
								
							}							
						}
					}
				}
			}
		}
		
		void OnTriggerEnter (Collider col)
		{
			if (chatOnCollision)
			{
				if (!talking)
				{
					if (col.tag == "Player")
					{
						talking = true;
						currentLine = 0;
						StartCoroutine (StartScrolling());
					
					
					// Player movement scripts are switched off so the player stands still while
					// the chat runs; EnablePlayerControls switches them on when it ends.
					if (_Settings._ThirdPersonOptions.usingThirdPersonController)
					{
					player.animation.CrossFade ("idle");
					ThirdPersonController thirdScript = player.GetComponent ("ThirdPersonController") as ThirdPersonController;
					thirdScript.enabled = false;
					}
					if (_Settings._FirstPersonOptions.usingFirstPersonController)
					{
					//In first person setup we must disbale the camera scripts.
					_Settings._FirstPersonOptions.cameraScriptObject = _Settings._FirstPersonOptions.cameraScriptObject.GetComponent ("MouseLook") as MouseLook;
					// The field is replaced by the MouseLook found on it, so EnablePlayerControls
					// re-enables that same component.
					_Settings._FirstPersonOptions.cameraScriptObject.enabled = false;
					
					CharacterMotor _CharacterMotor = player.GetComponent ("CharacterMotor") as CharacterMotor;
					_CharacterMotor.enabled = false;
					
					FPSInputController _FPSInputController = player.GetComponent ("FPSInputController") as FPSInputController;
					_FPSInputController.enabled = false;					
					
					MouseLook _mouseLook = player.GetComponent ("MouseLook") as MouseLook;
					_mouseLook.enabled = false;
					}
					}
				
				}
			}
		}
		
		/// <summary>
		/// Re-enables the scripts OnTriggerEnter switches off, picked by the same settings flags; a
		/// click-started chat never switched them off.
		/// </summary>
		void EnablePlayerControls ()
		{
			if (_Settings._ThirdPersonOptions.usingThirdPersonController)
			{
			(player.GetComponent ("ThirdPersonController") as ThirdPersonController).enabled = true;
			}
			if (_Settings._FirstPersonOptions.usingFirstPersonController)
			{
			_Settings._FirstPersonOptions.cameraScriptObject.enabled = true;
			(player.GetComponent ("CharacterMotor") as CharacterMotor).enabled = true;
			(player.GetComponent ("FPSInputController") as FPSInputController).enabled = true;
			(player.GetComponent ("MouseLook") as MouseLook).enabled = true;
			}
		}
		
		/// <summary>
		/// Types the current page character by character; startLine records which page this run
		/// owns so a run for an older page stops writing once the page changes.
		/// </summary>
		IEnumerator StartScrolling ()
		{
			textIsScrolling = true;
			
			int startLine = currentLine;
			
			string displayText = string.Empty;
		
			// The wait is inside the if, so once the check fails the loop runs through the
			// remaining characters in one frame without writing text.
			for (int i=0; i < chatPages[currentLine].Length; i++)
			{
			
				if (talking && textIsScrolling && currentLine == startLine)
				{
					// Recomputed per character: with openShopScene 2, typing page 2 sets
					// shopScene, which blocks Fire1 and shows the shop buttons; other pages clear
					// it.
					if (_Settings._MerchantOptions.enableMerchant)
					{
					//Display Shop
					if (currentLine == _Settings._MerchantOptions.openShopScene)
					{
						shopScene = true;
					}
					if (currentLine != _Settings._MerchantOptions.openShopScene)
					{
					shopScene = false;
					}
					}
					
					displayText += chatPages[currentLine][i];
					chatGUIText.text = displayText;
					yield return new WaitForSeconds (textScrollSpeed/100f);
					
					// After the first character, page k's box is shown and page k-1's hidden;
					// pages past 9 change no box.
					if (currentLine == 0)
					{
					    chatBoxes[0].enabled = true;	
					}
					if (currentLine == 1)
					{
						chatBoxes[0].enabled = false;
					    chatBoxes[1].enabled = true;	
					}
					if (currentLine == 2)
					{
						chatBoxes[1].enabled = false;
					    chatBoxes[2].enabled = true;	
					}
					if (currentLine == 3)
					{
						chatBoxes[2].enabled = false;
					    chatBoxes[3].enabled = true;	
					}
					if (currentLine == 4)
					{
						chatBoxes[3].enabled = false;
					    chatBoxes[4].enabled = true;	
					}
					if (currentLine == 5)
					{
						chatBoxes[4].enabled = false;
					    chatBoxes[5].enabled = true;	
					}
					if (currentLine == 6)
					{
						chatBoxes[5].enabled = false;
					    chatBoxes[6].enabled = true;	
					}
					if (currentLine == 7)
					{
						chatBoxes[6].enabled = false;
					    chatBoxes[7].enabled = true;	
					}
					if (currentLine == 8)
					{
						chatBoxes[7].enabled = false;
					    chatBoxes[8].enabled = true;	
					}
					if (currentLine == 9)
					{
						chatBoxes[8].enabled = false;
					    chatBoxes[9].enabled = true;	
					}
					
					
				}
				
				if (!talking)
				{
					for (int i2 = 0; i2 < chatBoxes.Length; i2++)
					{
					chatBoxes[i2].enabled = false;
					}
				}
				
			}
			// Only the run for the current page clears the flag, so a stale run never ends a newer
			// page's typing.
			if (currentLine == startLine)
			{
				textIsScrolling = false;
			}
		}
		
		/// <summary>
		/// Click start needs a collider on this NPC and an assigned player; unlike collision, it
		/// leaves the player's controls enabled.
		/// </summary>
		void OnMouseUp()
		{
			float distTo = Vector3.Distance (player.position, transform.position);
			if (!talking && distTo <= distanceToChat)
			{
			talking = true;
			currentLine = 0;
			StartCoroutine (StartScrolling ());
			}			
		}
		
		/// <summary>
		/// Shop buttons use the pixel rects from CaltulateScales: the first sends GoldPickUp 5 and
		/// the second GoldDrop 1 to the inventory object.
		/// </summary>
		void OnGUI ()
		{
			if (shopScene)
			{
				GUI.skin = _Settings._MerchantOptions.merchantSkin;	
				
				if (GUI.Button (new Rect (_Settings._MerchantOptions.button1.bPX, _Settings._MerchantOptions.button1.bPY, _Settings._MerchantOptions.button1.bW, _Settings._MerchantOptions.button1.bH), _Settings._MerchantOptions.button1.buttonName))
				{
				NPCinventory.SendMessage ("GoldPickUp", 5);	
				}
				if (GUI.Button (new Rect (_Settings._MerchantOptions.button2.bPX, _Settings._MerchantOptions.button2.bPY, _Settings._MerchantOptions.button2.bW, _Settings._MerchantOptions.button2.bH), _Settings._MerchantOptions.button2.buttonName))
				{
				NPCinventory.SendMessage ("GoldDrop", 1);
				}
				if (GUI.Button (new Rect (_Settings._MerchantOptions.button3.bPX, _Settings._MerchantOptions.button3.bPY, _Settings._MerchantOptions.button3.bW, _Settings._MerchantOptions.button3.bH), _Settings._MerchantOptions.button3.buttonName))
				{
					// Leaving the shop completes the current page and starts scrolling the next
					// one, if there is one.
					shopScene = false;
				
						if (textIsScrolling)
					{
						chatGUIText.text = chatPages[currentLine];
						textIsScrolling = false;
					}
				
					// On the last page no new page starts, but the chat stays open; with the shop
					// closed the next Fire1 ends it.
					if (currentLine < chatPages.Length - 1)
					{
					currentLine++;
					StartCoroutine (StartScrolling());					
					}
				}
			}
		}
		
		/// <summary>
		/// Turns 0-to-1 fractions into pixels: buttonPosX 0.25 on a 1920-wide screen gives 480, and
		/// buttonTextScale 0.03 at 1080 high gives font size 32.
		/// </summary>
		void CaltulateScales ()
		{
			if (!_Settings._MerchantOptions.merchantSkin == false)
				{
					//get text scale values
				   float textScale = (_Settings._MerchantOptions.buttonTextScale * Screen.height);
					//change skin font size based on slider calculation
					_Settings._MerchantOptions.merchantSkin.button.fontSize = (int)textScale;
						//text boxes
						_Settings._MerchantOptions.button1.bPX = _Settings._MerchantOptions.button1.buttonPosX * Screen.width;
						_Settings._MerchantOptions.button1.bPY = _Settings._MerchantOptions.button1.buttonPosY * Screen.height;
						_Settings._MerchantOptions.button1.bW = _Settings._MerchantOptions.button1.buttonWidth * Screen.width;
						_Settings._MerchantOptions.button1.bH = _Settings._MerchantOptions.button1.buttonHeight * Screen.height;
						
						_Settings._MerchantOptions.button2.bPX = _Settings._MerchantOptions.button2.buttonPosX * Screen.width;
						_Settings._MerchantOptions.button2.bPY = _Settings._MerchantOptions.button2.buttonPosY * Screen.height;
						_Settings._MerchantOptions.button2.bW = _Settings._MerchantOptions.button2.buttonWidth * Screen.width;
						_Settings._MerchantOptions.button2.bH = _Settings._MerchantOptions.button2.buttonHeight * Screen.height;
						
						_Settings._MerchantOptions.button3.bPX = _Settings._MerchantOptions.button3.buttonPosX * Screen.width;
						_Settings._MerchantOptions.button3.bPY = _Settings._MerchantOptions.button3.buttonPosY * Screen.height;
						_Settings._MerchantOptions.button3.bW = _Settings._MerchantOptions.button3.buttonWidth * Screen.width;
						_Settings._MerchantOptions.button3.bH = _Settings._MerchantOptions.button3.buttonHeight * Screen.height;
					}
		}
}
