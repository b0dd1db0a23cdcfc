/*
 * While an object named RoomTrigger overlaps this area, opens the treasury or workshop window,
 * chosen by the Treasury flag; leaving clears the same Hud flag to close it.
 */
using UnityEngine;

public class RoomTrigger : MonoBehaviour {
    public bool Treasury = true;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "RoomTrigger")
        {
            if (Treasury)
            {
                Hud.ShowTreasury = true;
            }
            else
            {
                Hud.ShowWorkshop = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "RoomTrigger")
        {
            if (Treasury)
            {
                Hud.ShowTreasury = false;
            }
            else
            {
                Hud.ShowWorkshop = false;
            }
        }
    }
}
