/*
 * Periodically damages random FixableObject instances collected once at startup. After
 * delayAtStart seconds, each round calls ChangeCharges(-1) on randomly picked objects, then
 * schedules the next round after a random delay between minDelay and maxDelay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ArraySerializedClass
{
	public GameObject[] gameObjects;
}

public class DamageDoorManager : MonoBehaviour
{
    private FixableObject[] fixableObjects;
    [SerializeField]
    private float delayAtStart;
    [SerializeField]
    private float minDelay;
    [SerializeField]
    private float maxDelay;
    [SerializeField]
    private int minNumbersOfDamage;
    [SerializeField]
    private int maxNumbersOfDamage;
    
    // Start is called before the first frame update
    void Start() 
    {
        fixableObjects = FindObjectsOfType<FixableObject>();
        StartCoroutine(AttackDoorsCoroutine(delayAtStart));
    }

    private IEnumerator AttackDoorsCoroutine(float delayBeforeNextAttack)
    {
        yield return new WaitForSeconds(delayBeforeNextAttack);
        // Integer Random.Range excludes its maximum, so with 1 and 3 this yields 1 or 2 attacks.
        AttackDoors(Random.Range(minNumbersOfDamage, maxNumbersOfDamage));
        // Each round starts a fresh coroutine before ending, so rounds repeat indefinitely.
        StartCoroutine(AttackDoorsCoroutine(Random.Range(minDelay, maxDelay)));
        yield return null;
    }

    private void AttackDoors(float numbersOfAttacks)
    {
        for(int i = 0; i < numbersOfAttacks; i++)
        {
            fixableObjects[Random.Range(0, fixableObjects.Length)].ChangeCharges(-1);
        }
    }
}
