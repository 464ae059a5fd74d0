/*
 * Drives a loaded player through scripted frames and checks the returned text, where slots list
 * item names, "-" marks an empty slot and "*" the selected one.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts from a freshly loaded
    /// inventory holding Pistol and Rifle.
    /// </summary>
    PlayerInventory inventory = Program.Load().GetComponent<PlayerInventory>();

    [Fact]
    public void HandFollowsOnlyTheLocalMouse()
    {
        GameObject other = new("Other", typeof(PlayerHand));
        other.GetComponent<PlayerHand>().hand = other;
        // A mouse at (-3, 0) lies straight left of the hand, giving 180°, while the other hand
        // must stay unrotated.
        Assert.StartsWith("hand 180°", Program.Frame("mouse -3 0"));
        Assert.Equal(default, other.transform.rotation);
    }

    [Fact]
    public void StartShowsTheSprites()
    {
        Assert.EndsWith("slots Pistol Rifle - -, held nothing", Program.Frame("give 7"));
    }

    [Fact]
    public void ClickEquipsTheSlotsItem()
    {
        Program.Frame("click 1");
        Assert.EndsWith("*Pistol Rifle - -, held Pistol", Program.Frame("click 0"));
        Gun gun = inventory.heldItem.GetComponent<Gun>();
        Assert.True(gun.isServer && gun.parentID == inventory.netId);
        Assert.EndsWith("Pistol Rifle *- -, held nothing", Program.Frame("click 2"));
    }

    [Fact]
    public void GiveFillsTheFirstEmptySlot()
    {
        Assert.EndsWith("Pistol Rifle Pistol -, held nothing", Program.Frame("give 0"));
        inventory.CmdRecieveItem(7);
        inventory.CmdRecieveItem(1);
        // The expected result is that 7 changes nothing, 1 fills the last slot, and 0 finds no
        // empty slot.
        inventory.CmdRecieveItem(0);
        Assert.Equal(new[] { 0, 1, 0, 1 }, inventory.items);
    }

    [Fact]
    public void DeleteEmptiesTheSelectedSlot()
    {
        Program.Frame("click 1");
        inventory.CmdDeleteItem(4);
        Assert.EndsWith("Pistol *- - -, held nothing", Program.Frame("delete"));
    }

    [Fact]
    public void HasWeaponUntilAllAreDeleted()
    {
        inventory.CmdDeleteItem(0);
        Assert.True(inventory.hasWeapon());
        inventory.CmdDeleteItem(1);
        Assert.False(inventory.hasWeapon());
    }
}
