/*
 * When an object named RoomTrigger enters, adds one unit of this pile's resource to Inventory,
 * plays sound 4 and destroys the pile.
 */
using UnityEngine;

public class PileTile : MonoBehaviour {

    public PileType Type;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "RoomTrigger")
        {
            switch (Type)
            {
                case PileType.Coal: Inventory.Coal++; break;
                case PileType.Iron: Inventory.Iron++; break;
                case PileType.Gold: Inventory.Gold++; break;
            }

            AudioManager.PlaySound(4);

            Destroy(gameObject);
        }
    }
}
