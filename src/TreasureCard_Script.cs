/*
 * Shows one reward box in two styles. OpenCard switches the map box between opened and closed
 * sprites at fixed scales. OpenDeCard does the same with demon box sprites sized to their inner
 * rect. SetIsDiamond picks the gold or diamond icon shown on an open box.
 */
using UnityEngine;

public class TreasureCard_Script : MonoBehaviour {
	
	public	UILabel		Count;
	public	UISprite	MainSprite;
	public	UISprite	ShowItem;
	bool	Open;
	
	void Start(){
		OpenCard(false);	
	}
	
	public	void	OpenCard(bool aOpen){
		Open = aOpen;
		if(Open){
			ShowItem.alpha = 1;
			MainSprite.spriteName = "MapBoxopened";
			MainSprite.transform.localScale = new Vector3(177, 190, 1);
			ShowItem.alpha = 1;
		}else{
			// Closing clears Count, so callers set the amount after opening.
			Count.text = string.Empty;
			ShowItem.alpha = 0;
			MainSprite.spriteName = "MapBoxclosed";
			MainSprite.transform.localScale = new Vector3(129, 130, 1);
			ShowItem.alpha = 0;
		}
	}
	public	void	SetIsDiamond(bool aIsDiamond){
		if(aIsDiamond){
			ShowItem.spriteName = "MapDiamond";
			// NGUI sizes a sprite by its local scale, so the icon is scaled to the sprite's inner
			// width and height.
			ShowItem.gameObject.transform.localScale = new Vector3(ShowItem.sprite.inner.width, ShowItem.sprite.inner.height, 0);
		}else{
			ShowItem.spriteName = "MapGold";
			
			ShowItem.gameObject.transform.localScale = new Vector3(ShowItem.sprite.inner.width, ShowItem.sprite.inner.height, 0);
		}
	}
	
	public	void	OpenDeCard(bool aOpen){
		Open = aOpen;
		if(Open){
			ShowItem.alpha = 1;
			MainSprite.spriteName = "DemonBoxOpen";
			MainSprite.gameObject.transform.localScale = new Vector3(MainSprite.sprite.inner.width, MainSprite.sprite.inner.height, 0);
			ShowItem.alpha = 1;
		}else{
			Count.text = string.Empty;
			ShowItem.alpha = 0;
			MainSprite.spriteName = "DemonBoxClose";
			MainSprite.gameObject.transform.localScale = new Vector3(MainSprite.sprite.inner.width, MainSprite.sprite.inner.height, 0);
			ShowItem.alpha = 0;
		}	
	}
}
