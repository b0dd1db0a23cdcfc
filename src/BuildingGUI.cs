using UnityEngine;
public enum BuildMode
{
	Idle, Money, PickAxe //Define buildmode for 2 different items
};
/// <summary>
/// One value for each ore that leaves a pile when broken.
/// </summary>
public enum PileType//Define pile to spend differnet amounts of money at different places
{
	Coal, Iron,Gold
};
