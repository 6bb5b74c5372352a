using UnityEngine;

public class Inventory : MonoBehaviour
{
    public enum Item
    {
        Wood,
        Rock,
        None
    }

    public Item itemCurrentlyHolding = Item.None;

    public GameObject gotWood;
    public GameObject gotStone;

    /// <summary>
    /// Only the wood indicator is driven here.
    /// </summary>
    void Update()
    {
        if (itemCurrentlyHolding == Item.Wood)
        {
            gotWood.SetActive(true);
        }
        else
        {
            gotWood.SetActive(false);
        }
    }
    
}
