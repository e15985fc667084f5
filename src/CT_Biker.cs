/*
 * Adds a rider component to the biker object by type name, looked up in bikerList at
 * GameData.bikerIndex. It has that rider load its body with the controller's curve and set up its
 * ragdoll, then gives its limb transforms to the controller's animation component.
 */
using UnityEngine;

public class CT_Biker : MonoBehaviour {

	public GameObject biker;
	public Biker myBiker;
	public GameObject bikerParent;
	public Motor_Biker motorBiker;
	
	/// <summary>
	/// Sized to AdjustData.BIKE_ALL_NUMBER, but listInit fills only index 0.
	/// </summary>
	public string[] bikerList = new string[AdjustData.BIKE_ALL_NUMBER];
	
	public void init()
	{
		listInit();
		chooseBiker();
		myBiker.loadBiker(bikerParent,this,motorBiker.controler.curve);
		myBiker.handleRagdoll();
	
		limbsInit();
	}
		
	public void limbsInit()
	{
		motorBiker.controler.ct_bikerAnimation.myBiker = myBiker;
		
		motorBiker.controler.ct_bikerAnimation.leftFoot = myBiker.leftFoot;
		
		motorBiker.controler.ct_bikerAnimation.leftHand = myBiker.leftHand;
		
		motorBiker.controler.ct_bikerAnimation.rightFoot = myBiker.rightFoot;
		
		motorBiker.controler.ct_bikerAnimation.rightHand = myBiker.rightHand;
		
		motorBiker.controler.ct_bikerAnimation.hips = myBiker.root;
		
		motorBiker.controler.ct_bikerAnimation.head = myBiker.head;
	}
	
	public void listInit()
	{
		bikerList[0] = "BaseBiker";
	}
	
	public void chooseBiker()
	{
		// The `as` cast yields null if the added component is not a Biker.
		myBiker = biker.AddComponent(bikerList[GameData.bikerIndex]) as Biker;
	}
	
	public void reset()
	{
		DestroyImmediate(myBiker.biker);
		// Removes the component by the same index, so GameData.bikerIndex must not change between
		// init and reset.
		DestroyImmediate(biker.GetComponent(bikerList[GameData.bikerIndex]));
	}
	
	public void stop()
	{
	}
}
