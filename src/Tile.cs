using UnityEngine;
public enum TileType //Declare all the resources
{
	Grass, Earth, Stone, Coal, Iron, Gold, TreasureChest
};
public class Tile : MonoBehaviour//This describes tiles that have different properties
{
	
	public TileType Type;
	private GameObject DamageGO;
	//Default variables for a tile
	public float Health=100f;
	public float Damage=20f;
	public float PickAxeDamage=30f;
	
	/// <summary>
	/// Called once per frame while the tile is dug, so damage scales with frame time: 20 per second
	/// bare-handed takes a 100-health tile 5 seconds, 30 with a pickaxe about 3.3 seconds.
	/// </summary>
	public void DecreaseHealth(bool PickAxe)
	{
		if( PickAxe == false )
		{
			Health = Health - (Time.deltaTime * Damage);
		}
		else//When the player have a pickax
		{
			Health = Health - (Time.deltaTime * PickAxeDamage);
			// Pickaxe wear comes from the same setting: (100-30)/15 gives about 4.67 per second of
			// digging.
			Inventory.ApplyPickAxeDamage((100f-PickAxeDamage)/15f*Time.deltaTime);
		}	
		// Grass never shows damage stages but still breaks at zero health.
		if(Type!=TileType.Grass) //Apply stage of tile damage
		{
			// Stage 1 is only created when no overlay exists yet; later stages replace the overlay
			// every frame they stay in range.
			if(Health<=90f && Health>60f && DamageGO==null)//level 1 of damage
			{
				DamageGO = Instantiate(Resources.Load<GameObject>("Tiles/Damaged1"),gameObject.transform.position,gameObject.transform.rotation) as GameObject;
			}
			if(Health<=60f && Health>40f)//level 2 of damage
			{
				Destroy(DamageGO);
				DamageGO = Instantiate(Resources.Load<GameObject>("Tiles/Damaged2"),gameObject.transform.position,gameObject.transform.rotation) as GameObject;
			}
			if(Health<=40f && Health>20f)//level 3 of damage
			{
				Destroy(DamageGO);
				DamageGO = Instantiate(Resources.Load<GameObject>("Tiles/Damaged3"),gameObject.transform.position,gameObject.transform.rotation) as GameObject;
			}
			if(Health<=20f && Health>0f)//level 4 of damage
			{
				Destroy(DamageGO);
				DamageGO = Instantiate(Resources.Load<GameObject>("Tiles/Damaged4"),gameObject.transform.position,gameObject.transform.rotation) as GameObject;
			}
		}
		// Destroy runs at the end of the frame, so the transform is still readable for placing the
		// pile below.
		if(Health<=0f)//When tile is destroyed
		{
			if(DamageGO!=null)
			Destroy(DamageGO);
			Destroy(gameObject);//destroy current resource
			
			if(Type==TileType.Coal) //Instantiate new resource for coal
			{
				Instantiate(Resources.Load<GameObject>("Tiles/CoalPile"),gameObject.transform.position,gameObject.transform.rotation);
			}
			else if(Type==TileType.Iron) //Instantiate new resource for Iron
			{
				Instantiate(Resources.Load<GameObject>("Tiles/IronPile"),gameObject.transform.position,gameObject.transform.rotation);
			}
			else if(Type==TileType.Gold) //Instantiate new resource for Gold
			{
				Instantiate(Resources.Load<GameObject>("Tiles/GoldPile"),gameObject.transform.position,gameObject.transform.rotation);
			}
			else if(Type==TileType.TreasureChest)//Make a chest dissapear and play its particular sound
			{
				Inventory.Money+=10;
				// Random.Range with ints excludes the upper bound, so this always passes 2.
				AudioManager.PlaySound(Random.Range(2,3)); //play disintegration sound of Chest
				AudioManager.PlaySound(4); //Play coins sound					   
			}						
		}												
	}
}
