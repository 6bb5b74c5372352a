/*
 * Turns a held item into repair progress on an object that stores charges. A player carrying the
 * needed item starts a timed repair with BeginInteraction and keeps it going through Interacting
 * on each step the button is held. When the repair completes, the player loses the item and the
 * object gains one charge; a wolf's completed repair also hands the object to GettingSabotage,
 * which can later remove charges. ChangeCharges keeps the count between 0 and maxCharges, ends the
 * round through GameManager when the count reaches 0, and shows one group of objects per charge
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FixableObject : Interactable
{
    [SerializeField] private Inventory.Item itemNeeded;    
    [SerializeField] private float timeForFixing;

    /// <summary>
    /// Time.time when the current repair began; 0 means no repair is running, which is the state
    /// BeginInteraction, Interacting and ActualizeFillImage test for.
    /// </summary>
    private float whenStartFixing;

    [SerializeField] private Image fillImage;

    [SerializeField] private GameObject repairingGameObject;
    [SerializeField] private GameObject repairGameObject;
    [SerializeField] private GameObject destroyGameObject;
    GettingSabotage gettingSabotage;

    public ArraySerializedClass[] gameObjectsToActive;

    public int maxCharges;
    public int actualCharges;

    GameManager gameManager;

    public override void Start()
    {
        fillImage.fillAmount = 0;

        base.Start();
        whenStartFixing = 0;

        gettingSabotage = GetComponent<GettingSabotage>();
        gameManager = FindObjectOfType<GameManager>();

        // A zero change takes the destroy branch and starts its flash, but the lines below hide
        // destroyGameObject again in the same frame. This call also ends the round at once if
        // actualCharges starts at 0, so the inspector value must be at least 1.
        ChangeCharges(0);

        if(repairingGameObject != null)
        {
            repairingGameObject.SetActive(false);
        }
        if(repairGameObject != null)
        {
            repairGameObject.SetActive(false);
        }
        if(destroyGameObject != null)
        {
            destroyGameObject.SetActive(false);
        }        
    }

    public override bool BeginInteraction(PlayerInteraction playerInteraction)
    {
        if (playerInteraction.inventory.itemCurrentlyHolding == itemNeeded && whenStartFixing == 0 && actualCharges < maxCharges)
        {
            if (repairingGameObject != null)
            {
                repairingGameObject.SetActive(true);
            }
            whenStartFixing = Time.time;
            return true;
        }
            return false;
    }

    public override void Interacting(PlayerInteraction playerInteraction)
    {
        if(playerInteraction.inventory.itemCurrentlyHolding == itemNeeded && whenStartFixing != 0 && actualCharges < maxCharges)
        {
            ActualizeFillImage();

            // Example: with timeForFixing 3 and a start at 10, the bar is half full at 11.5 and
            // the repair completes on the first step at or after 13.
            if(Time.time >= whenStartFixing + timeForFixing)
            {
                // Unregistering first clears the player's interactable, so later held-button steps
                // no longer reach this object; FixObject then drops the item, resets the timer and
                // adds the charge.
                OnRemoveAnObjectFromList(playerInteraction);
                FixObject(playerInteraction);


                // A wolf's repair still adds its charge before the sabotage is scheduled.
                if(playerInteraction.actualRole == PlayerInteraction.Role.Wolf)
                {
                    SabotageObject(playerInteraction);
                }
            }
        }
    }

    public override void CancelInteraction(PlayerInteraction PlayerInteraction)
    {
        whenStartFixing = 0;
        ActualizeFillImage();
        if (repairingGameObject != null)
        {
            repairingGameObject.SetActive(false);
        }
    }

    public override bool Outline(PlayerInteraction playerInteraction)
    {
        if(playerInteraction.inventory.itemCurrentlyHolding == itemNeeded)
        {
            for (int i = 0; i < outline.Length; ++i)
            {
                outline[i].enabled = true;
            }
            
            return true;
        }

        return false;
    }

    void FixObject(PlayerInteraction playerInteraction)
    {
        playerInteraction.inventory.itemCurrentlyHolding = Inventory.Item.None;
        CancelInteraction(playerInteraction);
        ChangeCharges(1);
    }    

    void SabotageObject(PlayerInteraction playerInteraction)
    {
        gettingSabotage.OnGettingSabotage(playerInteraction.sabotageTime, playerInteraction);
    }

    void ActualizeFillImage()
    {
        if(whenStartFixing != 0)
        {
            fillImage.fillAmount = (Time.time - whenStartFixing) / timeForFixing;
        }
        else
        {
            fillImage.fillAmount = 0;
        }
    }

    public void ChangeCharges(int numberOfCharges)
    {
        actualCharges += numberOfCharges;
        if(actualCharges < 0)
        {
            actualCharges = 0; 
        }

        if (numberOfCharges > 0)
        {
            if (repairGameObject != null)
            {
                StartCoroutine(activeForDeactive(repairGameObject,1));
            }
        }
        else
        {
            if (destroyGameObject != null)
            {
                StartCoroutine(activeForDeactive(destroyGameObject,1));
            }
        }

        // The zero check runs before the upper clamp, and the clamp runs before the groups below
        // are updated, so the groups reflect the clamped count.
        if (actualCharges == 0)
        {
            gameManager.GameOver(false);
        }
        else if(actualCharges > maxCharges)
        {
            actualCharges = maxCharges;
        }

        for (int i = 0; i < gameObjectsToActive.Length; ++i)
        {
            for(int j = 0; j < gameObjectsToActive[i].gameObjects.Length; ++j)
            {
                // Groups 0 through actualCharges are shown and the rest are hidden: with 2 charges
                // and 4 groups, groups 0 to 2 are active and group 3 is not.
                if(i > actualCharges)
                {
                    gameObjectsToActive[i].gameObjects[j].SetActive(false);
                }
                else
                {
                    gameObjectsToActive[i].gameObjects[j].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Shows the object for activeTime seconds of scaled time, then hides it; each ChangeCharges
    /// call starts its own run.
    /// </summary>
    IEnumerator activeForDeactive(GameObject gameObject, float activeTime)
    {
        gameObject.SetActive(true);
        yield return new WaitForSeconds(activeTime);
        gameObject.SetActive(false);
        yield return null;
    }
}
