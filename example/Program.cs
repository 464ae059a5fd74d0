/*
 * Builds a small headless scene with an inventory panel of four slots and a player with hand and
 * inventory behaviours, then runs one simulated frame for each input line. Frame turns a command
 * word into mouse, key, click or give input and sends Update to every scene object. It then prints
 * the hand angle, the highlighted slot, each slot's icon name and what the hand holds. Load must
 * run before Frame, because Frame reads the static player and panel that Load sets.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Program
{
    static GameObject player, panel;
    static GameObject Add(string name, GameObject parent, params Type[] componentTypes)
    {
        GameObject child = new(name, componentTypes);
        child.transform.parent = parent?.transform;
        return child;
    }
    public static GameObject Load()
    {
        // The scene list is static, so clearing it lets Load run again without stale objects.
        GameObject.scene.Clear();
        panel = Add("InventoryPanel", Add("Canvas", null));
        for (int i = 0; i < 4; i++)
        {
            Add("Icon", Add("Slot", panel, typeof(Image), typeof(EventTrigger)), typeof(Image));
        }
        player = Add("Player", null, typeof(PlayerHand), typeof(PlayerInventory));
        Add("Body", player);
        PlayerHand playerHand = player.GetComponent<PlayerHand>();
        PlayerInventory inventory = player.GetComponent<PlayerInventory>();
        playerHand.hand = Add("Hand", player);
        inventory.allUsableItems = Array.ConvertAll(new[] { "Pistol", "Rifle" }, name => Add(name, null, typeof(Item), typeof(Gun)));
        Array.ForEach(inventory.allUsableItems, item => item.GetComponent<Item>().itemSprite = new Sprite { name = item.name });
        inventory.inventorySlots = new GameObject[4];
        inventory.items = new[] { 0, 1, -1, -1 };
        NetworkServer.SpawnWithClientAuthority(player, player);
        playerHand.isLocalPlayer = inventory.isLocalPlayer = true;
        player.SendMessage("Start");
        return player;
    }
    public static string Frame(string line)
    {
        string[] words = line.Split(' ');
        // Delete is held only during a frame whose command is delete, and any other command
        // releases it.
        Input.heldKey = words[0] == "delete" ? KeyCode.Delete : null;
        if (words[0] == "mouse")
        {
            Input.mousePosition = new(float.Parse(words[1]), float.Parse(words[2]), 0);
        }
        else if (words[0] == "click")
        {
            panel.transform.GetChild(int.Parse(words[1])).GetComponent<EventTrigger>().OnPointerClick(new BaseEventData());
        }
        else if (words[0] == "give")
        {
            player.GetComponent<PlayerInventory>().CmdRecieveItem(int.Parse(words[1]));
        }
        // Copying the scene first lets Update calls create or destroy objects without breaking the
        // iteration over the list.
        Array.ForEach(GameObject.scene.ToArray(), gameObject => gameObject.SendMessage("Update"));
        // Children are listed in scene order, so index 1 is Hand, which Load adds after Body.
        Transform hand = player.transform.GetChild(1);
        // For a rotation about z alone, z and w are the sine and cosine of half the angle, so a
        // 90° turn gives atan2(0.707, 0.707) = 45°, which doubles to 90.
        string screen = $"hand {Math.Round(2 * Math.Atan2(hand.rotation.z, hand.rotation.w) * Mathf.Rad2Deg)}°, slots";
        for (int i = 0; i < 4; i++)
        {
            Transform slot = panel.transform.GetChild(i);
            screen += (slot.GetComponent<Image>().color == Color.blue ? " *" : " ") + (slot.GetChild(0).GetComponent<Image>().sprite?.name ?? "-");
        }
        return screen + ", held " + (hand.childCount > 0 ? hand.GetChild(0).gameObject.name : "nothing");
    }
    public static void Main()
    {
        Load();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Frame(line));
        }
    }
}
