/*
 * Shows a number from 0 to 99 with two digit sprites taken by name from the SceneController. On
 * Start it finds its two child renderers and loads the ten digit sprites. It then hides itself and
 * an ancestor object, so the display appears only when something reactivates it and calls
 * showWtBalance.
 */
using UnityEngine;

public class WTNumDisplay : MonoBehaviour {

	private SceneController sceneController;
	
	private SpriteResolver spriteResolver;
	
	private SpriteRenderer Dig1Sprt;
	private SpriteRenderer Dig2Sprt;
	
	private GameObject dig1;
	
	private Sprite[] digSprtArr=new Sprite[10];
	
	/// <summary>
	/// A name's position in this array equals the digit it draws, so a digit can index the loaded
	/// sprites directly.
	/// </summary>
	private string[] digNameArr=new string[] {"00","01","02","03","04","05","06","07","08","09"};

	private void Start ()
	{
		sceneController=Camera.main.GetComponent<SceneController>();
		spriteResolver=sceneController.getSpriteResolver();
		
		dig1=transform.FindChild("WtDig1").gameObject;
		
		Dig1Sprt=dig1.GetComponent<SpriteRenderer>();
		Dig2Sprt=transform.FindChild("WtDig2").GetComponent<SpriteRenderer>();
		
		digSprtArr=sceneController.getSceneSprites(digNameArr);
		
	// Deactivates the object three levels up as well as this one, so the display starts hidden.
	gameObject.transform.parent.parent.parent.gameObject.SetActive (false);
		
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// The value must be 0 to 99: 47 shows 4 then 7 with the first digit nudged left, 5 shows only
	/// the first digit, and 100 would index sprite 10, which does not exist.
	/// </summary>
	public void showWtBalance(int bal)
	{
		Dig1Sprt.sprite= null;
		Dig2Sprt.sprite= null;
		
		print("DisplayLevelScript: "+bal);
		
		if(bal>9)
		{
			Dig1Sprt.sprite=digSprtArr[bal/10];
			Dig2Sprt.sprite=digSprtArr[bal%10];
			dig1.transform.localPosition=new Vector2(spriteResolver.convertWidth(-0.05f), spriteResolver.convertWidth(0));
		}
		else
		{
			Dig1Sprt.sprite=digSprtArr[bal];
			dig1.transform.localPosition=new Vector2(spriteResolver.convertWidth(-0.005f), spriteResolver.convertWidth(0));
		}
	}
}
