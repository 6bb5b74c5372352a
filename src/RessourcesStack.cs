/*
 * Hands its item type to players whose hands are empty.
 */
using UnityEngine;

public class RessourcesStack : Interactable
{
    public Inventory.Item itemStackType;

    public override bool Outline(PlayerInteraction playerInteraction)
    {
        if (playerInteraction.inventory.itemCurrentlyHolding == Inventory.Item.None)
        {
            for (int i = 0; i < outline.Length; ++i)
            {
                outline[i].enabled = true;
            }
            return true;
        }

        return false;
    }

    public override bool BeginInteraction(PlayerInteraction playerInteraction)
    {
        if (playerInteraction.inventory.itemCurrentlyHolding == Inventory.Item.None)
        {
            // The item is given on the press itself: Interacting fills the hand and unregisters
            // the player, so later held-button steps find no interactable and the cancel they
            // trigger does nothing.
            Interacting(playerInteraction);
            return true;
        }
        return false;
    }

    public override void Interacting(PlayerInteraction playerInteraction)
    {
        if (playerInteraction.inventory.itemCurrentlyHolding == Inventory.Item.None)
        {
            playerInteraction.inventory.itemCurrentlyHolding = itemStackType;
            OnRemoveAnObjectFromList(playerInteraction);
        }
    }
}
