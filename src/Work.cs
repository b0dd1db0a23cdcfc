using UnityEngine;
//http://forum.unity3d.com/threads/how-can-i-make-whatever-object-im-in-front-of-transparent.334320/
//http://forum.unity3d.com/threads/raycast-to-mouse-position-in-world.175990/
//http://forum.unity3d.com/threads/raycasting-from-mouse-position-to-object.157604/#post-1009926
//http://answers.unity3d.com/questions/189825/what-is-the-value-of-ray-direction-in-physicsray.html
//http://docs.unity3d.com/ScriptReference/Camera.ScreenToWorldPoint.html
//http://forum.unity3d.com/threads/raycast-distance.142631/
public class Work : MonoBehaviour 
{
	private GameObject SelectionGO;
	private bool SelectionWorking;
	public LayerMask RaycastMask = new LayerMask();
	private Animator CharacterAnimator;
	
	void Start () 
	{
		CharacterAnimator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{

		Vector2 Position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
        Vector2 MousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Ray from the character toward the mouse, only 1 world unit long, so only adjacent
		// objects in RaycastMask can be selected.
		RaycastHit2D Hit = Physics2D.Raycast(Position,(MousePosition-Position),1,RaycastMask);
		//Checks the different objects that are close to the character and destroys everything else if the character doesn't find a resource
		if(Hit.collider != null && Hit.collider.name != "Unknown Tile(Clone)" && Hit.collider.name != "Character" && Hit.collider.name != "Border(Clone)" && Hit.collider.name != "CoalPile(Clone)" && Hit.collider.name != "IronPile(Clone)" && Hit.collider.name != "GoldPile(Clone)" ) 
		{
			// Two marker prefabs exist: Selection while hovering and SelectionWorking while the
			// button is held.
			if(SelectionGO == null)
			{
				if(!Input.GetMouseButton(0)) 
				{
					SelectionGO = Instantiate(Resources.Load<GameObject>("Tiles/Selection"),Hit.collider.gameObject.transform.position,Hit.collider.gameObject.transform.rotation) as GameObject;
					SelectionWorking = false;//Will prevent the character to start using his pickax automatically
					CharacterAnimator.SetBool("Digging",false);
				}
				else 
				{
					SelectionGO = Instantiate(Resources.Load<GameObject>("Tiles/SelectionWorking"),Hit.collider.gameObject.transform.position,Hit.collider.gameObject.transform.rotation) as GameObject;
					SelectionWorking = true;//Will allow the character to start working at a resource without having to click again
				}
			}
			else if(SelectionWorking==Input.GetMouseButton(0)) 
			{
				SelectionGO.transform.position = Hit.collider.gameObject.transform.position;
			}
			else 
			{
				Destroy(SelectionGO);
			
				if(!Input.GetMouseButton(0)) 
				{
					SelectionGO = Instantiate(Resources.Load<GameObject>("Tiles/Selection"),Hit.collider.gameObject.transform.position,Hit.collider.gameObject.transform.rotation) as GameObject;
					SelectionWorking = false;//Will prevent the character to start using his pickax automatically
					CharacterAnimator.SetBool("Digging",false);
				}
				else 
				{
					SelectionGO = Instantiate(Resources.Load<GameObject>("Tiles/SelectionWorking"),Hit.collider.gameObject.transform.position,Hit.collider.gameObject.transform.rotation) as GameObject;
					SelectionWorking = true;//Will allow the character to start working at a resource without having to click again
				}
			}
				// Runs every frame the button is held, matching the per-frame damage in
				// Tile.DecreaseHealth.
				if(Input.GetMouseButton(0))  //Checks if the player has clicked and changes position of character while he digs
				{
					Tile TileScript = Hit.collider.gameObject.GetComponent<Tile>();//Find collider of type Tile
					// Targets without a Tile component, such as chests without one, get a marker
					// but take no damage.
					if( TileScript != null )
					{	
						// Any pickaxe value above zero gives the faster damage and wears it down
						// through Inventory.ApplyPickAxeDamage.
						if(Inventory.PickAxe>0)
						{
							TileScript.DecreaseHealth(true);//Checks the property of the resource before it can dig in it
							CharacterAnimator.SetBool("PickAxe",true);
						}
						else
						{
							TileScript.DecreaseHealth(false);
							CharacterAnimator.SetBool("PickAxe",false);
						}
					CharacterAnimator.SetBool("Digging",true);
					}
				}		
		}
		else 
		{
			// Leaving a valid target always stops the digging animation, even when no marker
			// existed.
			if(SelectionGO != null) 
				Destroy(SelectionGO);//When player is not on an addapted resource
			    CharacterAnimator.SetBool("Digging",false);
		}
	}
}
