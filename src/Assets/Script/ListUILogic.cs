/*
 * Finds five list buttons and a list container under parent and attaches button components to
 * them. A drag flag, set when the container is dragged and cleared when it is left, stops the list
 * buttons' press and release animations while the drag lasts.
 */
using UnityEngine;

public class ListUILogic : BaseUILogic {
	
	
	const int COUNT = 5;
	private const string BASE_NAME = "list";
	public ClickButton[] clickButton = new ClickButton[COUNT];
	public ListButtonAcross listParent;
	
	private bool isDrag;
	public GameObject parent;
	
	
	public override void findTransform ()
	{
		Transform[] temptrans = parent.GetComponentsInChildren<Transform>();
		
			
		foreach (Transform tran in temptrans) {
	        for (int i = 0; i < COUNT; i++) {
				// Matches children named list0 to list4 in any case; each gets sign -(i+1), so
				// list2 gets -3.
				if (tran.name.ToLower().Equals(BASE_NAME + i)) {
		            clickButton[i] = tran.gameObject.AddComponent<ClickButton>();
		            clickButton[i].sign = -1-i;
					
					commonButtonSet(clickButton[i]);
					
				}
			}
			if (tran.name.ToLower().Equals("listparent")) {
				listParent = tran.gameObject.AddComponent<ListButtonAcross>();
				listParent.sign = 20;
				commonButtonSet(listParent);
			}
		}
	}
	
	public void commonButtonSet(BaseButton baseButton) {
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	
	public override void commonLeaveButton (BaseButton obj)
	{
		if(checkIsClickButton(obj)) {
			// The release animation plays only when no drag is under way.
			if(!isDrag)
			obj.animation.Play(obj.unPressAnimationStr);
		}
		// Leaving the container ends the drag, so later touches on list buttons animate again.
		if(checkIsListButton(obj)) {
			isDrag = false;
		}
	}
	
	public override bool commonTouchButton (BaseButton obj)
	{
		if(checkIsClickButton(obj)) {
			if(!isDrag) {
		    	if(!obj.animation.IsPlaying(obj.pressAnimationStr))
		        	obj.animation.Play(obj.pressAnimationStr);
			}
		}
		return true;
	}
	
	public override void commonTapButton (BaseButton obj)
	{
		if(checkIsClickButton(obj)) {
			if(!isDrag) {
			}
		}
	}
	
	public override void commonDragButton (BaseButton obj)
	{
		if(checkIsListButton(obj)) {
			// Both directions set the flag; the direction is read but does not change the result.
			if(obj.dir == UiSign.RIGHT) {
				isDrag = true;
			} else {
				isDrag = true;
			}
		}
	}
}
