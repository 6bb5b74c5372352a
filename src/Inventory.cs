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
    /// Shows the wood or the stone indicator for the item held.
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
        gotStone.SetActive(itemCurrentlyHolding == Item.Rock);
    }
    
}
