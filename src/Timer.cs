using UnityEngine;

public class Timer : MonoBehaviour 
{
	private float InfoWidth = 75f;
	private float InfoHeight = 50f;
	private float RemainingTime;
	private bool End;
	
	private Rect InfoWindowRect;
	public GUISkin Skin;
	
	
	void Start ()
	{
		// Ten minutes in seconds; the display and the 20-second warning both read this value.
		RemainingTime = 10*60;//Syets the timer to 10 minutes
		InfoWindowRect = new Rect (Screen.width - InfoWidth - 5, 5, InfoWidth, InfoHeight);
	}
	
	
	void Update ()
	{
		RemainingTime -= Time.deltaTime;
		// End makes the warning sound play once rather than every remaining frame.
		if(RemainingTime<=20f && !End)//When only 20 seconds remain for Gold to descend
		{
			AudioManager.PlaySound(6);
			End = !End;
			//Play Disintegration sound
		}
		if (RemainingTime <= 0) //Goes to end screen
		{
			Application.LoadLevel("EndScene");
		}
	}

	void OnGUI ()
	{
		GUI.skin = Skin;
		InfoWindowRect = GUI.Window (20, InfoWindowRect, InfoWindow, string.Empty);
	}
		
	void InfoWindow (int WindowId)
	{
		int Minutes = (int)(RemainingTime / 60);
		// Seconds are not zero-padded, so 5 seconds left shows as "0 : 5".
		int Seconds = (int)(RemainingTime % 60);

		GUILayout.Label (Minutes + " : " + Seconds); //Displays time
	}
}
