/*
 * Carries the chosen world width and height across scene loads.
 */
using UnityEngine;

public class GameStartData : MonoBehaviour 
{
	public int WorldWidth = 16;
	public int WorldHeight = 32;
	
	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}
}
