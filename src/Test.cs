/*
 * Pushes the attached 2D rigidbody left or right while an arrow key is held, with impulses scaled
 * by forceVal and frame time.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	public int forceVal=0;
	
	private void Start ()
	{
	}
	
	private void Update()
	{
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			GetComponent<Rigidbody2D>().AddForce(Vector2.right*Time.deltaTime*-forceVal, ForceMode2D.Impulse);
		}
		
		if(Input.GetKey(KeyCode.RightArrow))
		{
			GetComponent<Rigidbody2D>().AddForce(Vector2.right*Time.deltaTime*forceVal, ForceMode2D.Impulse);
		}
	}
}
