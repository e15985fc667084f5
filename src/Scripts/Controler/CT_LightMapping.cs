/*
 * Installs the level's lightmaps. Slot 0 gets a scene map looked up in MapCastLightMap.castArray
 * by big and small map index. Slots 1 and 2 get a pair of ground maps chosen from a table keyed on
 * the same indices. All are loaded with Resources.Load and assigned to LightmapSettings.lightmaps
 * in one array.
 */
using UnityEngine;

public class CT_LightMapping : MonoBehaviour 
{
  /// <summary>
  /// Number of scene lightmaps copied into the front of mapData; the ground maps take the slots
  /// after it.
  /// </summary>
  private const int count=1;
  public Texture2D[] lightMapFar=new Texture2D[count];
  public Texture2D[] lightMapNear=new Texture2D[count];
  
  public Texture2D tmp1;
  public Texture2D tmp2;
  
  public void lightMappingStart()
  {
 	
 	 // All small map indices above 14 share the castArray entry at [0,0].
 	 if(GameData.smallMapIndex>14)
 	 {
 	 	lightMapFar[0]=Resources.Load("Scene/LightMap/Scene/"+MapCastLightMap.castArray[0,0]) as Texture2D;
 	 }
 	 else
 	 {
	
 	 	//小地图贴图
 	 	lightMapFar[0]=Resources.Load("Scene/LightMap/Scene/"+MapCastLightMap.castArray[GameData.bigMapIndex,GameData.smallMapIndex]) as Texture2D;
 	 }
 	 
 	 //设置地面图
 	int groundIndex=0;
 	// Each big map splits its small maps into three groups with even ground indices: big map 0
 	// uses 0, 2 and 4, big map 1 uses 6, 8 and 10, and so on up to 22. Any pair not listed keeps
 	// 0.
 	if((GameData.bigMapIndex==0  &&(GameData.smallMapIndex==0 || GameData.smallMapIndex==3 || GameData.smallMapIndex==5 || GameData.smallMapIndex==9 || GameData.smallMapIndex==11 || GameData.smallMapIndex==15))
 	  )
 	{
 		groundIndex=0;
 	}
 	if((GameData.bigMapIndex==0  &&(GameData.smallMapIndex==1 || GameData.smallMapIndex==4 || GameData.smallMapIndex==6 || GameData.smallMapIndex==10 || GameData.smallMapIndex==12))
 	  )
 	{
 		groundIndex=2;
 	}
 	if((GameData.bigMapIndex==0  &&(GameData.smallMapIndex==2 || GameData.smallMapIndex==7 || GameData.smallMapIndex==8 || GameData.smallMapIndex==13 || GameData.smallMapIndex==14))
 	  )
 	{
 		groundIndex=4;
 	}
 	if((GameData.bigMapIndex==1  &&(GameData.smallMapIndex==0 || GameData.smallMapIndex==3 || GameData.smallMapIndex==4 || GameData.smallMapIndex==6 || GameData.smallMapIndex==11))
 	  )
 	{
 		groundIndex=6;
 	}
 	if((GameData.bigMapIndex==1  &&(GameData.smallMapIndex==1 || GameData.smallMapIndex==7 || GameData.smallMapIndex==8 || GameData.smallMapIndex==10 || GameData.smallMapIndex==13))
 	  )
 	{
 		groundIndex=8;
 	}
 	if((GameData.bigMapIndex==1  &&(GameData.smallMapIndex==2 || GameData.smallMapIndex==5 || GameData.smallMapIndex==9 || GameData.smallMapIndex==12 || GameData.smallMapIndex==14))
 	  )
 	{
 		groundIndex=10;
 	}
 	if((GameData.bigMapIndex==2  &&(GameData.smallMapIndex==0 || GameData.smallMapIndex==2 || GameData.smallMapIndex==6 || GameData.smallMapIndex==10 || GameData.smallMapIndex==12))
 	  )
 	{
 		groundIndex=12;
 	}
 	if((GameData.bigMapIndex==2  &&(GameData.smallMapIndex==3 || GameData.smallMapIndex==8 || GameData.smallMapIndex==9 || GameData.smallMapIndex==11 || GameData.smallMapIndex==13))
 	  )
 	{
 		groundIndex=14;
 	}
 	if((GameData.bigMapIndex==2  &&(GameData.smallMapIndex==1 || GameData.smallMapIndex==4 || GameData.smallMapIndex==5 || GameData.smallMapIndex==7 || GameData.smallMapIndex==14))
 	  )
 	{
 		groundIndex=16;
 	}
 	if((GameData.bigMapIndex==3  &&(GameData.smallMapIndex==0 || GameData.smallMapIndex==2 || GameData.smallMapIndex==6 || GameData.smallMapIndex==9 || GameData.smallMapIndex==11))
 	  )
 	{
 		groundIndex=18;
 	}
 	if((GameData.bigMapIndex==3  &&(GameData.smallMapIndex==1 || GameData.smallMapIndex==4 || GameData.smallMapIndex==7 || GameData.smallMapIndex==10 || GameData.smallMapIndex==13))
 	  )
 	{
 		groundIndex=20;
 	}
 	if((GameData.bigMapIndex==3  &&(GameData.smallMapIndex==3 || GameData.smallMapIndex==5 || GameData.smallMapIndex==8 || GameData.smallMapIndex==12 || GameData.smallMapIndex==14))
 	  )
 	{
 		groundIndex=22;
 	}
 	// Ground maps come in pairs: for big map 1, small map 7, groundIndex is 8, so Ground/8 and
 	// Ground/9 are loaded.
 	tmp1=Resources.Load("Scene/LightMap/Ground/"+groundIndex) as Texture2D;
 	tmp2=Resources.Load("Scene/LightMap/Ground/"+(groundIndex+1)) as Texture2D;

 	// Three slots: one scene map, since count is 1, followed by the two ground maps.
 	LightmapData[]  mapData=new LightmapData[3];
	for(int i=0;i<count;i++)
	{
		mapData[i]=new LightmapData();
		mapData[i].lightmapFar=lightMapFar[i];
	}
	//设置地面贴图
	mapData[1]=new LightmapData();
	mapData[1].lightmapFar=tmp1;
	mapData[2]=new LightmapData();
	mapData[2].lightmapFar=tmp2;
	// Assigning the array replaces the scene's lightmap list; renderers pick their entry from it
	// by lightmap index.
	LightmapSettings.lightmaps=mapData;
	
  }
}
