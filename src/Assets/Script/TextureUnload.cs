/*
 * A scene-persistent singleton holding static texture slots, which loadTexture fills from
 * Resources/Texture only while each slot is null. unLoadMap releases the map reference and asks
 * Unity to free unreferenced assets.
 */
using UnityEngine;

public class TextureUnload : MonoBehaviour
{
	public static TextureUnload textureManager;
	
	
	
	public static Texture daoju1;
	
	public static Texture daoju2;
	public static Texture daoju4;
	public static Texture daoju5;
	
	public static Texture car1;
	public static Texture car2;
	public static Texture jizhuangxiang;
	
	public static GameObject map;	 
	
	public static Texture cheku;
	
	/// <summary>
	/// The first instance keeps the slot and survives scene loads. Later copies destroy themselves.
	/// </summary>
	void Awake()
	{
		if(textureManager != null)
		{
			Destroy(gameObject);
			return;
		}

		textureManager = this;
		gameObject.name = GetType().ToString();
		DontDestroyOnLoad(this);
	}
	
	public static void loadTexture()
	{
		if(daoju1 == null)
			daoju1 = Resources.Load("Texture/daoju1") as Texture;
		
		if(daoju2 == null)
			daoju2 = Resources.Load("Texture/daoju2") as Texture;
		
		if(daoju4 == null)
			daoju4 = Resources.Load("Texture/daoju4") as Texture;
		
		if(daoju5 == null)
			daoju5 = Resources.Load("Texture/daoju5") as Texture;
		
		if(car2 == null)
			car2 = Resources.Load("Texture/car2") as Texture;
		
		if(car1 == null)
			car1 = Resources.Load("Texture/car1") as Texture;
		
		if(jizhuangxiang == null)
			jizhuangxiang = Resources.Load("Texture/jizhuangxiang") as Texture;
		
		if(cheku == null)
			cheku = Resources.Load("Texture/cheku") as Texture;	
	}
	
	public static void loadMap()
	{
	}
	
	public static void unLoadMap()
	{
		// Cleared before UnloadUnusedAssets so the map no longer counts as referenced. The static
		// textures stay referenced and are kept.
		map = null;
		Resources.UnloadUnusedAssets();
	}
}
