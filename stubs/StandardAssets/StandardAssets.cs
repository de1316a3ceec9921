// A plain stand-in for the engine's standard asset scripts, not those scripts: the controllers that
// NPCchat finds by name and switches off. Nothing else of them is called.
using UnityEngine;

public class MouseLook : MonoBehaviour { }
public class CharacterMotor : MonoBehaviour { }
public class FPSInputController : MonoBehaviour { }
public class ThirdPersonController : MonoBehaviour { }
