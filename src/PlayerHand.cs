/*
 * Turns the hand object each frame to point from this player toward the mouse cursor, for the
 * local player only.
 */
using UnityEngine;
using UnityEngine.Networking;

public class PlayerHand : NetworkBehaviour
{
    
    public GameObject hand;
    
    void Update()
    {
        if(!isLocalPlayer)
        {
            return;
        }
        
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition)- transform.position;
        // Atan2 gives the angle around Z; a cursor directly above gives 90 degrees.
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        hand.transform.rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
    }
}
