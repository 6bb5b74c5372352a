/*
 * Base class for objects that players use while standing in their trigger. OnTriggerEnter asks the
 * subclass's Outline whether this player may use the object; on true the player is listed and its
 * interactable is set to this object, so PlayerInteraction forwards button input here. Leaving the
 * trigger, or a subclass finishing a use, removes the player again, and the outlines turn off once
 * no player is listed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Interactable : MonoBehaviour
{
    public List<PlayerInteraction> playerInteractions = new List<PlayerInteraction>();
    public cakeslice.Outline[] outline;    

    public virtual void Start()
    {
        for (int i = 0; i < outline.Length; ++i)
        {
            outline[i].enabled = false;
        }
    }

    public virtual bool Outline(PlayerInteraction PlayerInteraction)
    {
        return false;
    }

    public virtual bool BeginInteraction(PlayerInteraction PlayerInteraction)
    {
        return false;
    }

    public virtual void Interacting(PlayerInteraction PlayerInteraction)
    {

    }

    public virtual void CancelInteraction(PlayerInteraction PlayerInteraction)
    {

    }

    void OnTriggerEnter(Collider other)
    {
        var playerInteractionScript = other.GetComponent<PlayerInteraction>();
        // The base Outline returns false, so a plain Interactable registers no one.
        if (playerInteractionScript && Outline(playerInteractionScript))
        {            
            playerInteractions.Add(playerInteractionScript);
            // A player standing in two triggers keeps only the last one entered.
            playerInteractionScript.interactable = this;
        }
    }

    void OnTriggerExit(Collider other)
    {
        var playerInteractionScript = other.GetComponent<PlayerInteraction>();
        if (playerInteractionScript && playerInteractions.Contains(playerInteractionScript))
        {
           OnRemoveAnObjectFromList(playerInteractionScript);            
        }
    }

    public void OnRemoveAnObjectFromList(PlayerInteraction playerInteraction)
    {        
        playerInteractions.Remove(playerInteraction);
        playerInteraction.interactable = null;
        if (playerInteractions.Count == 0)
        {
            for (int i = 0; i < outline.Length; ++i)
            {
                outline[i].enabled = false;
            }
        }
    }
}
