/*
 * Keeps a networked player's inventory as an array of item ids, where each id indexes
 * allUsableItems and -1 marks an empty slot. The server makes every change through commands, then
 * pushes the whole array to the owning client, which copies it and redraws the slot icons. On the
 * local player, Start binds each UI slot to selectedSlot, which highlights the slot and asks the
 * server to spawn that slot's item as the held object.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.Networking;

public class PlayerInventory : NetworkBehaviour
{
    [HideInInspector]
    public GameObject heldItem;
    [HideInInspector]
    public int currentSelected;

    public GameObject[] allUsableItems;
    public GameObject[] inventorySlots;

    /// <summary>
    /// Slot contents by slot index, with -1 meaning empty.
    /// </summary>
    public int[] items;

    void Start()
    {
        //only client authority objects need to do this
        if (isLocalPlayer)
        {

            // Slot i is bound to the i-th child of InventoryPanel, so the panel needs that many
            // children, each with an EventTrigger.
            Transform uiPanelInteractable = GameObject.Find("Canvas").transform.Find("InventoryPanel");
            //get the local auth objects slots
            for (int i = 0; i < inventorySlots.Length; i++)
            {
                //get slots
                inventorySlots[i] = uiPanelInteractable.GetChild(i).gameObject;

                //this is required for captureing the closure of i
                int copy = i;

                //setup listeners
                EventTrigger.Entry pointerSelectedEvent = new EventTrigger.Entry();
                pointerSelectedEvent.eventID = EventTriggerType.PointerClick;
                pointerSelectedEvent.callback.AddListener((eventData) => { selectedSlot(copy); });
                inventorySlots[i].GetComponent<EventTrigger>().triggers.Add(pointerSelectedEvent);
            }
        }
        //sync data upon connect
        if (isServer)
        {
            // Pushes the server's item ids to the owning client when the player object starts.
            RpcSyncInventoryItems(items);
        }

        resetInventoryDisplay();
    }
    void Update()
    {
        // GetKey is true on every frame the key is held, so both commands repeat until the key is
        // released.
        if(isLocalPlayer && Input.GetKey(KeyCode.Delete))
        {
            // Clearing and then equipping the same slot destroys the held object and, because the
            // slot is now -1, spawns nothing.
            CmdDeleteItem(currentSelected);
            //reequip after slot clear
            CmdEquipSlotItem(currentSelected);
        }
    }
    public void selectedSlot(int slotNum)
    {
        //make all slots reset to original colour
        for (int i = 0; i < inventorySlots.Length; i++)
        {
            inventorySlots[i].GetComponent<Image>().color = Color.white;
        }

        //set slot that was selected
        inventorySlots[slotNum].GetComponent<Image>().color = Color.blue;
        currentSelected = slotNum;

        //equip selected item
        CmdEquipSlotItem(currentSelected);
    }
    public void resetInventoryDisplay()
    {
        //fill slots with itemIds
        for (int i = 0; i < inventorySlots.Length; i++)
        {
            //only load the object pool item if the item is > -1
            if (items[i] >= 0 && items[i] < allUsableItems.Length)
            {
                setSlotSprite(i, getItemIdGameObject(items[i]).GetComponent<Item>().itemSprite);
            }
            else if ( inventorySlots[i] != null)
            {
                inventorySlots[i].transform.GetChild(0).GetComponent<Image>().sprite = null;
                // Alpha 0 hides the empty image instead of showing a white square.
                inventorySlots[i].transform.GetChild(0).GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            }
        }
    }
    public void setSlotSprite(int slot ,Sprite sprite)
    {
        if(inventorySlots[slot] != null)
        {
            inventorySlots[slot].transform.GetChild(0).GetComponent<Image>().sprite = sprite;
            inventorySlots[slot].transform.GetChild(0).GetComponent<Image>().color = Color.white;
        }
    }

    [Command]
    public void CmdEquipSlotItem(int slot)
    {
        // The previous held object is always destroyed first, so equipping an empty slot leaves
        // the player holding nothing.
        if(heldItem != null)
        {
            Destroy(heldItem);
        }
        if (slot >= 0 && slot < items.Length && items[slot] != -1)
        {
            GameObject itemObject = getItemIdGameObject(items[slot]);
            if (itemObject != null)
            {
                // The item is spawned under the player's second child, and the prefab must carry a
                // Gun component.
                heldItem = Instantiate(itemObject, transform.GetChild(1));

                // Set the parent of this object 
                heldItem.GetComponent<Gun>().parentID = this.netId;

                NetworkServer.SpawnWithClientAuthority(heldItem, gameObject);
            }
        }
    }
    [Command]
    public void CmdRecieveItem(int itemId)
    {
        if (getItemIdGameObject(itemId) == null)
        {
            return;
        }
        for (int i = 0; i < inventorySlots.Length; i++)
        {
            // Fills the first empty slot; if there is none, the item is dropped and nothing is
            // synced.
            if (items[i] == -1)
            {
                items[i] = itemId;

                RpcSyncInventoryItems(items);
                return;
            }
        }
    }
    [Command]
    public void CmdDeleteItem(int slot)
    {
        if (slot < 0 || slot >= items.Length)
        {
            return;
        }
        items[slot] = -1;

        RpcSyncInventoryItems(items);
    }

    public GameObject getItemIdGameObject(int itemID)
    {
        if (itemID >= 0 && itemID < allUsableItems.Length)
        {
            return allUsableItems[itemID];
        }
        return null;
    }
    [ClientRpc]
    public void RpcSyncInventoryItems(int[] itemIDs)
    {
        // Only the owning client copies the ids and redraws; other clients keep their copy
        // unchanged.
        if (isLocalPlayer)
        {
            for (int i = 0; i < itemIDs.Length; i++)
            {
                // Copies element by element into the existing array, so itemIDs must be no longer
                // than items.
                items[i] = itemIDs[i];
            }
            //reset display after sync
            resetInventoryDisplay();
        }
    }
    public bool hasWeapon()
    {
        for(int i = 0; i < items.Length; i++)
        {
            // Any non-empty slot counts, whatever item it holds.
            if(items[i] != -1)
            {
                return true;
            }
        }
        return false;
    }
}
