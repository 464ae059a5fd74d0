/*
 * Networked gun recording its holder's network ID, synced from server to clients.
 */
using UnityEngine.Networking;

public class Gun : NetworkBehaviour
{
    [SyncVar]
    public NetworkInstanceId parentID;
}
