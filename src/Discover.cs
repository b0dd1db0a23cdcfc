/*
 * When this trigger touches a hidden tile copy, it reads that cell's code from Game.World, spawns
 * the matching visible tile prefab in the same place and destroys the hidden one.
 */
using UnityEngine;

public class Discover : MonoBehaviour {
	
	void OnTriggerEnter2D (Collider2D other) {
        // Unity names instantiated prefab copies with a "(Clone)" suffix, so this matches the
        // Unknown Tile copies that Game places.
        if (other.name == "Unknown Tile(Clone)")
        {
            // Inverts Game's placement. There are 100 pixels per unit and 32-pixel tiles, so one
            // tile is 0.32 units. For example, x = 0.64 gives column 2. Rounded, since in floats
            // the product can fall just short, as at column 53.
            int TileX = Mathf.RoundToInt(other.transform.position.x * 100 / 32);
            int TileY = Mathf.RoundToInt(-other.transform.position.y * 100 / 32);

            // Cells outside the generated grid are left hidden and untouched.
            if (TileX >= Game.WorldWidth || TileY >= Game.WorldHeight || TileX < 0 || TileY < 0)
            {
                return;
            }

            // Cell codes here map to 0 grass, 2 earth, 3 stone, 4 coal, 5 iron, 6 gold and 7
            // treasure chest. Code 1 spawns nothing, so that cell becomes empty space once the
            // hidden tile is destroyed, and any other code falls back to earth.
            switch (Game.World[TileX, TileY])
            {
                case 0: Instantiate(Resources.Load<GameObject>("Tiles/Grass Tile"), other.gameObject.transform.position, other.gameObject.transform.rotation); break;
                case 1: break;
                case 2: Instantiate(Resources.Load<GameObject>("Tiles/Earth Tile"), other.gameObject.transform.position, other.gameObject.transform.rotation); break;
                case 3: Instantiate(Resources.Load<GameObject>("Tiles/Stone Tile"), other.gameObject.transform.position, other.gameObject.transform.rotation); break;
                case 4: Instantiate(Resources.Load<GameObject>("Tiles/Coal Tile"), other.gameObject.transform.position, other.gameObject.transform.rotation); break;
                case 5: Instantiate(Resources.Load<GameObject>("Tiles/Iron Tile"), other.gameObject.transform.position, other.gameObject.transform.rotation); break;
                case 6: Instantiate(Resources.Load<GameObject>("Tiles/Gold Tile"), other.gameObject.transform.position, other.gameObject.transform.rotation); break;
                case 7: Instantiate(Resources.Load<GameObject>("Tiles/TreasureChest"), other.gameObject.transform.position, other.gameObject.transform.rotation); break;

                default: Instantiate(Resources.Load<GameObject>("Tiles/Earth Tile"), other.gameObject.transform.position, other.gameObject.transform.rotation); break;
            }
            // Runs for every in-range cell, including code 1.
            Destroy(other.gameObject);
        }
	}
}
