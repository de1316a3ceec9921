using UnityEngine;

public class HoldCharacter : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {
        //putting player into 'holding area' will parent the object to the moving platform
        if (col.tag == "Player")
        {
            // Parenting to the platform makes the player ride along with its movement.
            col.transform.parent = gameObject.transform;
        }
    }//end OnTriggerEnter
    void OnTriggerExit(Collider col)
    {
        //putting player out of the 'holding area' will remove the parent of the object
        if (col.tag == "Player")
        {
            // This sends the player to the scene root, dropping any parent it had before entering.
            col.transform.parent = null;
        }
    }//end OntriggerExit
}//end HoldingCharacter
