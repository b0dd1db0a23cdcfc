/*
 * Holds the player's resources as statics shared by other scripts. The object persists across
 * scenes, and Start resets the counts. FixedUpdate removes a pick axe each time accumulated damage
 * reaches 100.
 */
using UnityEngine;

public class Inventory : MonoBehaviour {
    public static int Money;
    public static int Gold;
    public static int Coal;
    public static int Iron;
    public static int Treasury;

    public static int PickAxe = 1;
    private static float PickAxeDamage;

    private void FixedUpdate()
    {
        // Removes at most one pick axe per step; damage above 100 is discarded by the reset to 0.
        if (PickAxeDamage >= 100)
        {
            PickAxeDamage = 0;
            PickAxe--;
            AudioManager.PlaySound(Random.Range(0, 1));
        }
    }

	// Use this for initialization
	void Start () {
        Money = 0;
        Gold = 0;
        Coal = 0;
        Iron = 0;
        PickAxe = 1;
        PickAxeDamage = 0;
        Treasury = 0;
	}

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public static void ApplyPickAxeDamage(float Value)
    {
        PickAxeDamage += Value;
    }
}
