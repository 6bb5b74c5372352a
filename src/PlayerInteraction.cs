/*
 * Holds a player's ID, role, inventory, current interactable and the objects it has sabotaged, and
 * forwards PlayerController's button events to the interactable. Begin and held-button calls go
 * through only while the player is not stunned; otherwise, or when nothing is in range, they
 * become a cancel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInteraction : MonoBehaviour
{
    public int playerID;

    public enum Role
    {
        Wolf,
        Pig
    }

    public int sabotageChargeStrength;
    public float sabotageTime;

    public List<GettingSabotage> objectsSabotaged = new List<GettingSabotage>();

    public Role actualRole;

    public XInputDotNetPure.PlayerIndex joystickIndex;

    public Image playerNumberIndicator;

    public Interactable interactable;
    public Inventory inventory;

    PlayerMovement playerMovement;

    public Color colorPlayer1;
    public Color colorPlayer2;
    public Color colorPlayer3;
    public Color colorPlayer4;

    // Start is called before the first frame update
    void Start()
    {
        if(inventory == null)
        {
            inventory = GetComponent<Inventory>();
        }
        playerMovement = GetComponent<PlayerMovement>();

        // Start runs after GameManager's Awake has set playerID, so the indicator takes the color
        // of the assigned number; IDs outside 1 to 4 keep the indicator's existing color.
        if (playerNumberIndicator != null)
        {
            if (playerID == 1)
            {
                playerNumberIndicator.color = colorPlayer1;
            }
            else if (playerID == 2)
            {
                playerNumberIndicator.color = colorPlayer2;
            }
            else if (playerID == 3)
            {
                playerNumberIndicator.color = colorPlayer3;
            }
            else if (playerID == 4)
            {
                playerNumberIndicator.color = colorPlayer4;
            }
        }
    }

    public void OnInteracting()
    {
        if(interactable != null && playerMovement.stun == false)
        {
            interactable.Interacting(this);
        }
        else
        {
            // Being stunned during a use turns the next held step into a cancel, which resets a
            // repair in progress.
            OnCancelInteraction();
        }
    }

    public void OnBeginInteraction()
    {
        if(interactable != null && playerMovement.stun == false)
        {
            interactable.BeginInteraction(this);
        }
        else
        {
            OnCancelInteraction();
        }
    }

    public void OnCancelInteraction()
    {
        if (interactable != null)
        {
            interactable.CancelInteraction(this);
        }
    }

    public void Detonate()
    {
        // Counting down is required because each GettingSabotage.Detonate removes its own entry
        // from this list.
        for (int i = objectsSabotaged.Count - 1; i >= 0; --i)
        {
            objectsSabotaged[i].Detonate(this);
        }
    }
}
