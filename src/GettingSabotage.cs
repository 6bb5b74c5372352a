/*
 * Holds a sabotage on its object. The wolf's list records the object, and after the given time, or
 * earlier if the wolf detonates, the object loses that wolf's sabotageChargeStrength in charges.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GettingSabotage : MonoBehaviour
{
    FixableObject fixableObject;
    void Start()
    {
        fixableObject = GetComponent<FixableObject>();
    }

    void Update()
    {

    }

    public void OnGettingSabotage(float time, PlayerInteraction sabotageOrigin)
    {
        StartCoroutine(OnGettingSabotageCoroutine(time,sabotageOrigin));        
    }

    public void Detonate(PlayerInteraction sabotageOrigin)
    {
        
        // Removing the entry first means that a pending timer which later finds no entry skips its
        // own detonation.
        sabotageOrigin.objectsSabotaged.Remove(this);
        
        fixableObject.ChangeCharges(-sabotageOrigin.sabotageChargeStrength);
    }

    IEnumerator OnGettingSabotageCoroutine(float time, PlayerInteraction sabotageOrigin)
    {
        sabotageOrigin.objectsSabotaged.Add(this);

        yield return new WaitForSeconds(time);
                    
        if (sabotageOrigin.objectsSabotaged.Contains(this))
        {
            Detonate(sabotageOrigin);
        }     
    }
}
