/*
 * Keeps a list of sprite renderers, each paired with the name of the sprite it should show, and
 * fills them from the current language's sprite set. changeLang loads the set for a language index
 * and redoes every registered renderer. A renderer added before any language is loaded is only
 * remembered until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetLanguageScript : MonoBehaviour
{
#region Initialize variables
	
	private SceneController sceneController;
	
	private List<SpriteRenderer> textObjArr=new List<SpriteRenderer>();
	private List<string> textNameArr=new List<string>();
	
	private Sprite[] langSprites;
#endregion
	
	public void changeLang(int indx)
	{
		langSprites=GameController.controller.getSpriteResolver().loadAssets("Lang/"+indx);
		
		for(int j=0; j<textObjArr.Count; j++)
		{
			setText(textObjArr[j], textNameArr[j]);
		}
	}
	
	public void addTextObj(SpriteRenderer sprtrndr, string sprtName)
	{
		textObjArr.Add(sprtrndr);
		textNameArr.Add(sprtName);
		
		setText(sprtrndr, sprtName);
	}
	
	public void setSceneController(SceneController SceneCntrlr)
	{
		sceneController=SceneCntrlr;
	}
	
	private void setText(SpriteRenderer sprtrndr, string sprtName)
	{
		if(langSprites==null)
		return;
		
		for(int h=0; h<langSprites.Length; h++)
		{
			// There is no break, so if two sprites share a name, the last one wins.
			if(langSprites[h].name==sprtName)
			sprtrndr.sprite=langSprites[h];
		}
	}
}
