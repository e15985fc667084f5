/*
 * Builds a level at runtime, using GameData's map indices and restart mode, and tears it down
 * again between runs. The level is built from three sources: a text file of prefab placements, a
 * terrain prefab whose named marker objects become gameplay pieces, and an optional base prefab.
 * sceneBuildInit runs these steps in a fixed order. Objects that never move end up under
 * sceneStaticRootCombine, which is static-batched last. Moving objects, markers and triggers go
 * under sceneRootUnCombine, and both roots sit under parent. GameData.isRestartScene decides how
 * much is rebuilt. reset, hideSth and over act on the same roots and lists that the build fills.
 */
using UnityEngine;
using System.Collections.Generic;
public class BuildScenes:MonoBehaviour
{
    /// <summary>
    /// Holds "motor" + bigMapIndex + "_" + smallMapIndex. This string names the detail text file,
    /// the terrain prefab and both root objects.
    /// </summary>
    private string buildSceneName;
    /// <summary>
    /// Coin prefab loaded in loadParticle. extraAddRootMessage clones it for every "coin" marker,
    /// so it must be loaded before the terrain is processed.
    /// </summary>
    public GameObject coin;
    public GameObject snow;
    public BaseParticle snowParticle;
    /// <summary>
    /// Instantiated inactive wind particle objects, used only on snow maps. addWind hands them to
    /// the wind triggers, and reset destroys them.
    /// </summary>
    public GameObject forwardDirectionSnowWind;
    public GameObject negativeDirectionSnowWind;
    public GameObject houseSmoke;
    public GameObject yu;
    public BaseParticle yuParticle;
    public GameObject sceneStaticRootCombine;
    public GameObject sceneRootUnCombine;
    /// <summary>
    /// Entry to the game controller. Almost every step reads or registers through
    /// ct_game.controler, so it must be assigned before sceneBuildInit.
    /// </summary>
    public CT_Game ct_game;
    public GameObject baseCubeTrigger;
    public GameObject baseCylintrigger;
    public GameObject basePipeTrigger;
    public GameObject directive;
    public Material huoyanMaterial;
    /// <summary>
    /// Common root of both scene roots. coordinateAdjust shifts it so the start marker lands at the
    /// world origin, and reset returns it to zero before the next build.
    /// </summary>
    public GameObject parent;
    public GameObject obj;
    /// <summary>
    /// The "flare" child of the base prefab's "bounds" object. It is hidden while driving and shown
    /// by over.
    /// </summary>
    public GameObject boundsFlare;
    public List<Fan> fanList = new List<Fan>();
    public List<GameObject> fanKuangList = new List<GameObject>();
    public List<Concretepipe> concretePipeList = new List<Concretepipe>();
    /// <summary>
    /// Grandchildren of the static root filled by hideSth. In OWN_SCENE mode reset re-enables them
    /// before clearing the list.
    /// </summary>
    public List<GameObject> overHideObjList = new List<GameObject>();
    public PhysicMaterial sceneNormalPhysicsMaterial;
    public PhysicMaterial sceneMaxPhysicsMaterial;
    public PhysicMaterial sceneMinPhysicsMaterial;
    public struct uvMessage
    {
        public string name;
        public string[] uv;
    }


    public GameObject terrain;
    public GameObject ground;
    public PhysicMaterial sceneNoPhysicsMaterial;
    /// <summary>
    /// Undoes the build before the next one. The restart mode decides what survives: OWN_SCENE
    /// keeps the combined static root and only re-enables hidden objects. BASE_SCENE moves every
    /// static child except the terrain into the uncombined root. RESET_SCENE moves every child,
    /// terrain included. Anything moved this way is destroyed with sceneRootUnCombine at the end.
    /// </summary>
    public void reset()
    {
        if (boundsFlare!=null)
        {
            boundsFlare.active=false;
        }
        // Must be zero before the next coordinateAdjust, which subtracts the start position from
        // the current offset.
        parent.transform.position=Vector3.zero;
        if (GameData.isRestartScene==GlobalDefine.OWN_SCENE)
        {
            for (int i =0;i<overHideObjList.Count ;i++)
            {
                if (overHideObjList[i]!=null)
                {
                    overHideObjList[i].SetActiveRecursively(true);
                }
            }
        }
        if (GameData.isRestartScene==GlobalDefine.BASE_SCENE)
        {
            List<GameObject> list = new List<GameObject>();
            // GetComponentInChildren<Transform>() returns the root's own Transform, so this loop
            // walks only its direct children. The name check skips the root itself.
            foreach (Transform child in sceneStaticRootCombine.GetComponentInChildren<Transform>())
            {
                // The terrain stays inside the static batch in BASE_SCENE mode. buildTerrain then
                // does not re-parent a new terrain, and it destroys the new copy after harvesting
                // its markers.
                if (!child.name.Equals(sceneStaticRootCombine.name)&&!child.name.Equals("terrain"))
                {
                    list.Add(child.gameObject);
                }
            }
            // Children are collected first and re-parented afterwards, so the child list is not
            // changed while it is being enumerated.
            for (int i=0;i<list.Count ;i++)
            {
                list[i].transform.parent=sceneRootUnCombine.transform;
            }
            fanKuangList.Clear();
            concretePipeList.Clear();
        }
        if (GameData.isRestartScene==GlobalDefine.RESET_SCENE)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Transform child in sceneStaticRootCombine.GetComponentInChildren<Transform>())
            {
                if (!child.name.Equals(sceneStaticRootCombine.name))
                {
                    list.Add(child.gameObject);
                }
            }
            for (int i=0;i<list.Count ;i++)
            {
                list[i].transform.parent=sceneRootUnCombine.transform;
            }
            fanKuangList.Clear();
            concretePipeList.Clear();
        }
        // Runs in every mode after the OWN_SCENE pass has used the list. hideSth refills it.
        overHideObjList.Clear();
        if (forwardDirectionSnowWind!=null)
        {
            GameObject.DestroyImmediate(forwardDirectionSnowWind);
        }
        if (negativeDirectionSnowWind!=null)
        {
            GameObject.DestroyImmediate(negativeDirectionSnowWind);
        }
        for (int i=0;i<concretePipeList.Count ;i++)
        {
            concretePipeList[i].reset();
        }
        fanList.Clear();
        // Destroys the uncombined root together with everything moved under it above.
        // sceneStaticRootCombine is not destroyed, so sceneBuildInit's null check reuses it.
        GameObject.DestroyImmediate(sceneRootUnCombine);
    }

    /// <summary>
    /// The order matters. Materials and particle prefabs load first because marker handling clones
    /// coin, houseSmoke and the wind particles. Detail objects and the terrain come next; the
    /// terrain processing sets the start and end transforms, which coordinateAdjust and
    /// addExtraToStatic read. Static batching runs last, so only objects under the static root at
    /// that moment are combined.
    /// </summary>
    public void sceneBuildInit()
    {

        preHandleScene();
        buildSceneName = "motor" + GameData.bigMapIndex + "_" + GameData.smallMapIndex;
        string sceneName = buildSceneName;
        // In OWN_SCENE and BASE_SCENE modes the static root from the previous run is still alive
        // and is reused here.
        if (sceneStaticRootCombine == null)
        {
            sceneStaticRootCombine = new GameObject(sceneName + "_stattcCombineMesh");
        }
        if (sceneRootUnCombine == null)
        {
            sceneRootUnCombine = new GameObject(sceneName + "_unCombiineMesh");
        }
        string sceneDetailPath = "Assets/Resources/Scene/DecomposeScene/txt/";
        // Drops the 17-character "Assets/Resources/" prefix, because Resources.Load takes paths
        // relative to a Resources folder. The result is "Scene/DecomposeScene/txt/" plus the scene
        // name.
        string detailPath = sceneDetailPath.Substring(17, sceneDetailPath.Length - 17) + sceneName;
        TextAsset textasset = Resources.Load(detailPath) as TextAsset;
        // The text asset must exist for the current map indices. Its text is passed straight on.
        buildDetailInfo(sceneStaticRootCombine, sceneRootUnCombine, textasset.text);
        buildTerrain(sceneStaticRootCombine, sceneRootUnCombine, sceneName);
        if (parent == null)
        {
            parent = new GameObject("sceneParent");
        }
        sceneRootUnCombine.transform.parent = parent.transform;
        sceneStaticRootCombine.transform.parent = parent.transform;
        // Called after both roots are under parent, so shifting parent moves the whole level at
        // once.
        coordinateAdjust(parent);
        addExtraToStatic();
        // Combines the meshes under the static root into static batches. Objects added or moved
        // under it later are not part of the batch.
        StaticBatchingUtility.Combine(sceneStaticRootCombine);
    }
    public void addExtraToStatic()
    {

        // The end marker and fanKuangList entries are pulled into the static root just before
        // Combine, so they are batched with the scenery.
        ct_game.controler.ct_end.endTransform.parent = sceneStaticRootCombine.transform;
        for (int i=0;i<fanKuangList.Count ;i++)
        {
            fanKuangList[i].transform.parent=sceneStaticRootCombine.transform;
        }
    }
    public void preHandleScene()
    {
       
        loadMaterial();
        loadParticle();
    }
    public void loadMaterial()
    {
        sceneNormalPhysicsMaterial = Resources.Load("Scene/Physics/sceneNormal") as PhysicMaterial;
        sceneMaxPhysicsMaterial = Resources.Load("Scene/Physics/sceneMax") as PhysicMaterial;
        sceneMinPhysicsMaterial = Resources.Load("Scene/Physics/sceneMin") as PhysicMaterial;
        sceneNoPhysicsMaterial = Resources.Load("Scene/Physics/MotorFork") as PhysicMaterial;
        // Selects map-specific materials through the controller, using the same two map indices as
        // the scene name.
        ct_game.controler.ct_material.setMaterial(GameData.bigMapIndex,GameData.smallMapIndex);
    }
    public void loadParticle()
    {
        // Loaded for every map type, before the small-screen early returns below, because coin
        // markers exist on any map.
        coin = Func.resourceLoad("Scene/Model/gold");
        if (GameData.bigMapIndex==GlobalDefine.SNOW)
        {
            if (GameData.isSmallScreen)
            {
                // On small screens no weather objects are created. The snow, wind and houseSmoke
                // fields stay as they were, and the houseSmoke marker branch also checks
                // isSmallScreen.
                return;
            }
            forwardDirectionSnowWind = Func.resourceLoad("Scene/Particle/forwardSnowWind");
            // The loaded prefab reference is replaced by its live clone. From here on the field
            // holds a scene object that reset can destroy.
            forwardDirectionSnowWind = Instantiate(forwardDirectionSnowWind) as GameObject;
            // Starts disabled. The wind triggers built in addWind receive this object as their
            // particle.
            forwardDirectionSnowWind.active = false;
            negativeDirectionSnowWind = Func.resourceLoad("Scene/Particle/negativeSnowWind");
            negativeDirectionSnowWind = Instantiate(negativeDirectionSnowWind) as GameObject;
            negativeDirectionSnowWind.active = false;
            snow = Func.resourceLoad("Scene/Particle/snowFlake");
            snow = Instantiate(snow) as GameObject;
            snowParticle = snow.AddComponent<SnowParticle>();
            snowParticle.ct_particle = ct_game.controler.ct_particle;
            snowParticle.particle = snow;
            // The snow effect is anchored to the biker's root. result re-targets it to the follow
            // camera object later.
            snowParticle.startTransform = ct_game.controler.ct_biker.myBiker.root;
            ct_game.controler.ct_particle.register(snowParticle, "snowFlake");
            snowParticle.start();
            houseSmoke = Func.resourceLoad("Scene/Model/smoke");
        }
        else if (GameData.bigMapIndex==GlobalDefine.CITY)
        {
            if (GameData.isSmallScreen)
            {
                return;
            }
            // Only these three small-map indices of the city world get the "yu" particle. It is
            // set up the same way as the snow particle.
            if (GameData.smallMapIndex==2||GameData.smallMapIndex==7||GameData.smallMapIndex==13)
            {
                yu = Func.resourceLoad("Scene/Particle/yu");
                yu = Instantiate(yu) as GameObject;
                yuParticle = yu.AddComponent<YuParticle>();
                yuParticle.ct_particle = ct_game.controler.ct_particle;
                yuParticle.particle = yu;
                yuParticle.startTransform = ct_game.controler.ct_biker.myBiker.root;
                ct_game.controler.ct_particle.register(yuParticle, "yuFlake");
                yuParticle.start();
            }   
            
        }
    }
    /// <summary>
    /// Runs on snow maps when the snow particle exists. It re-anchors the snow to the follow object
    /// with a fixed offset of (-5, 1, -2) and a cast to SnowParticle.
    /// </summary>
    public void result()
    {
        if (GameData.bigMapIndex==GlobalDefine.SNOW && snowParticle!=null)
        {
            snowParticle.startTransform = ct_game.controler.followMotor.gameObject.transform;
            ((SnowParticle)snowParticle).position = new Vector3(-5, 1, -2);
        }
    }
    /// <summary>
    /// The terrain prefab shares the scene name. It is always instantiated so its markers can be
    /// harvested, but it only stays in the scene in NO_SCENE or RESET_SCENE mode. In other modes
    /// the terrain kept in the static root from the previous run is used.
    /// </summary>
    void buildTerrain(GameObject combineRoot,GameObject root,string terrainName)
    {
        string path = "Assets/Resources/Scene/DecomposeScene/prefabs/scene/";
        path=path.Substring(17,path.Length-17);
        path=path+terrainName;
        terrain = Func.resourceLoad(path);
        terrain = Instantiate(terrain) as GameObject;
        // The fixed name "terrain" is what reset and hideSth match when they skip the terrain.
        terrain.name="terrain";
        if (GameData.isRestartScene==GlobalDefine.NO_SCENE||GameData.isRestartScene==GlobalDefine.RESET_SCENE)
        {
            path = "Assets/Resources/Scene/DecomposeScene/prefabs/scene/";
        
            path=path.Substring(17,path.Length-17);
            // The base prefab path uses Func.getMapIndex of the two map indices instead of the
            // scene name.
            string basePath=path+"base_"+Func.getMapIndex(GameData.bigMapIndex,GameData.smallMapIndex);
            GameObject gameOjbect = Func.resourceLoad(basePath);
            gameOjbect = Instantiate(gameOjbect) as GameObject;
            GameObject bounds = null;
            // Searches every descendant. If several are named "bounds", the last one found wins.
            // At least one must exist, because the next loop reads it.
            foreach (Transform child in gameOjbect.GetComponentsInChildren<Transform>())
            {
                if (child.name.Equals("bounds"))
                {
                    bounds=child.gameObject;
                }
            }
            // Only the direct children of "bounds" are searched for "flare".
            foreach (Transform child in bounds.GetComponentInChildren<Transform>())
            {
                if (child.name.Equals("flare"))
                {
                    boundsFlare=child.gameObject;
                }
            }
            if (boundsFlare!=null)
            {
                boundsFlare.active=false;
            }
            // The base prefab and the terrain become part of the static batch through combineRoot.
            gameOjbect.transform.parent = terrain.transform;
            terrain.transform.parent = combineRoot.transform;
        }
        // Runs in every mode. Marker objects are moved out to root (the uncombined root) here, so
        // they survive the DestroyImmediate below.
        extraAddRootMessage(terrain.gameObject,root);
        if (GameData.isRestartScene!=GlobalDefine.NO_SCENE&&GameData.isRestartScene!=GlobalDefine.RESET_SCENE)
        {
            DestroyImmediate(terrain.gameObject);
        }
    }
    void buildDetailInfo(GameObject combineRoot,GameObject unCombineRoot,string detailStr)
    {
        // Empty records are dropped. Each remaining record has the form "name<data
        // separator>numbers". Both parts must be present, or the [1] index fails.
        string[] splits = detailStr.Split(GlobalDefine.Seperator_Dor_Array,System.StringSplitOptions.RemoveEmptyEntries);
        string[] detailDataSplits;
        foreach (string str in splits)
        {
            detailDataSplits = str.Split(GlobalDefine.Seperator_Data_Array);
            bulidDetailInfo(combineRoot,unCombineRoot,detailDataSplits[0],detailDataSplits[1]);
        }
    }
    /// <summary>
    /// Places every copy of one prefab listed in a detail record. The full record name, including
    /// parameters after the para separator, becomes each instance's name. extraAddPrefabMessage
    /// reads collider flags and types from that name. Only the first parameter piece is used to
    /// find the prefab.
    /// </summary>
    void bulidDetailInfo(GameObject combineRoot, GameObject unCombineRoot, string prefabName, string detailStr)
    {
        string gameobjectName = prefabName;
        string[] para = prefabName.Split(GlobalDefine.Seperator_Para_Array);
        prefabName = para[0];
        string[] splits;
        string resourcePath = "Assets/Resources/Scene/DecomposeScene/prefabs/daoju/daoju/" + prefabName;
        resourcePath = resourcePath.Substring(17, resourcePath.Length - 17);
        bool flag = true;

        // In OWN_SCENE mode the combined static root survived reset, so combinable prefabs already
        // exist and are skipped. Non-combinable ones are rebuilt because their root was destroyed.
        if (GameData.isRestartScene==GlobalDefine.OWN_SCENE&&checkIsCombine(prefabName))
        {
            flag = false;
        }
        if (flag)
        {
            GameObject go = new GameObject(prefabName);
            GameObject prefab = Resources.Load(resourcePath) as GameObject;
            // A live copy serves as the cloning template and is destroyed after the loop. The
            // loaded asset itself is never modified.
            prefab = Instantiate(prefab) as GameObject;
            splits = detailStr.Split(GlobalDefine.Seperator_Part_Array, System.StringSplitOptions.RemoveEmptyEntries);

            // Names containing "cf" go under the uncombined root and stay out of static batching.
            if (checkIsCombine(prefabName))
            {
                go.transform.parent = combineRoot.transform;
            }
            else
            {
                go.transform.parent = unCombineRoot.transform;
            }
            // Each record holds 10 numbers: position 0–2, rotation quaternion x, y, z, w at 3–6,
            // and scale 7–9. Combinable prefabs with a renderer add 5 more: lightmap index at 10
            // and tiling offset at 11–14. The loop step is set inside the body, so the starting 15
            // is replaced before the first increment. Example: 25 numbers with a lit combinable
            // prefab give records at 0 and 15.
            int step = 15;
            string record = prefabName;
            for (int i = 0; i < splits.Length; i += step)
            {
                Vector3 position = new Vector3(parse(splits[i+0]), parse(splits[i+1]), parse(splits[i+2]));
                Vector3 scale=new Vector3(parse(splits[i + 7]), parse(splits[i + 8]), parse(splits[i + 9]));
                Quaternion rotation = new Quaternion(parse(splits[i + 3 + 0]), parse(splits[i + 3 + 1]), parse(splits[i + 3 + 2]), parse(splits[i + 3 + 3]));
                // Assumes a 10-number record until the renderer check below proves the lightmap
                // fields are present.
                step = 10;
                GameObject instantiateObject = Instantiate(prefab, position, rotation) as GameObject;
                instantiateObject.transform.localScale=scale;
                instantiateObject.name = gameobjectName;
                bool isCombine = checkIsCombine(prefabName);
                if (instantiateObject.renderer != null)
                {
                    if (isCombine)
                    {
                        if (isCombine)
                        {
                            // The stored lightmap index is shifted up by one. For example, a
                            // stored 0 becomes lightmapIndex 1.
                            instantiateObject.renderer.lightmapIndex = (int)parse(splits[i + 10]) + 1;
                            instantiateObject.renderer.lightmapTilingOffset = new Vector4(parse(splits[i + 11]), parse(splits[i + 12]), parse(splits[i + 13]), parse(splits[i + 14]));
                            record = record + instantiateObject.renderer.lightmapTilingOffset;
                        }
                         // Set after the lightmap fields are read, so the next record starts at i
                         // + 15.
                         step = 15;
                    }
                }
                instantiateObject.transform.parent = go.transform;
                // The instance is already named and parented, so the name-based colliders and
                // behaviours can be added.
                extraAddPrefabMessage(instantiateObject);
            }
            DestroyImmediate(prefab);
        }
    }
    /// <summary>
    /// Turns named marker objects in the terrain hierarchy into gameplay elements and moves most of
    /// them under the uncombined root. The descendant array is captured before the loop, so
    /// re-parenting inside the loop does not disturb iteration. Matches on exact names use Equals;
    /// names matched with Contains also catch longer names, such as any name containing "sign".
    /// </summary>
    private void extraAddRootMessage(GameObject root, GameObject unCombineRoot)
    {
        foreach (Transform childTransform in root.GetComponentsInChildren<Transform>())
        {
            if (childTransform.name.Equals("dahai 1"))
            {
                SeaTrigger seaTrigger = childTransform.gameObject.AddComponent<SeaTrigger>();
                seaTrigger.controler = ct_game.controler;
                // A mesh collider set as a trigger gives the sea object trigger events for
                // SeaTrigger.
                MeshCollider collider = childTransform.gameObject.AddComponent<MeshCollider>();
                collider.isTrigger = true;
            }
            if (childTransform.name.Equals("tiankong"))
            {
                Func.setLayer(childTransform.gameObject, "skyBox");
            }
            if (childTransform.name.Equals("unMesh"))
            {
                childTransform.parent = unCombineRoot.transform;
            }
            if (childTransform.name.Equals("start"))
            {
                // Removes only the visuals, so the marker keeps its transform as a position
                // reference.
                onlySaveObjPosition(childTransform.gameObject);
                ct_game.controler.ct_start.startTransform = childTransform;
                ct_game.controler.ct_start.load(ct_game.controler, childTransform.gameObject);
                childTransform.parent = unCombineRoot.transform;
                GameObject startTrigger = Instantiate(baseCubeTrigger) as GameObject;
                startTrigger.collider.isTrigger = false;
                // A solid, non-trigger cube is placed 12 units behind the start on z and parented
                // to it.
                startTrigger.transform.position = childTransform.position - new Vector3(0, 0, 12);
                startTrigger.transform.parent = childTransform;
                childTransform.parent = unCombineRoot.transform;
                // The end marker is only looked up when a start marker is found, by searching the
                // whole terrain again.
                foreach (Transform childTransform2 in root.GetComponentsInChildren<Transform>())
                {
                    if (childTransform2.name.Equals("end"))
                    {
                        onlySaveObjPosition(childTransform2.gameObject);
                        ct_game.controler.ct_end.endTransform = childTransform2;
                        ct_game.controler.ct_end.loadLanuch();
                        ct_game.controler.ct_end.createTrigger(baseCubeTrigger);
                        childTransform.parent = unCombineRoot.transform;
                        GameObject endTrigger = Instantiate(baseCubeTrigger) as GameObject;
                        endTrigger.collider.isTrigger = false;
                        // Mirrors the start: a solid cube is placed 17 units past the end on z.
                        endTrigger.transform.position = childTransform2.position + new Vector3(0, 0, 17);
                        endTrigger.transform.parent = childTransform2;
                        childTransform2.parent = unCombineRoot.transform;
                    }
                }
            }
            if (childTransform.name.Equals("coin"))
            {
                onlySaveObjPosition(childTransform.gameObject);
                GameObject coinInstantate = Instantiate(coin) as GameObject;
                Coin coinT = coinInstantate.GetComponentInChildren<Coin>();
                coinT.controler = ct_game.controler;
                coinInstantate.gameObject.transform.parent = childTransform;
                coinInstantate.transform.position = childTransform.position;
                childTransform.parent = unCombineRoot.transform;
                // The marker transform, not the coin clone, is registered. sortCoin orders the
                // list after the loop, and coordinateAdjust passes it to the UI.
                ct_game.controler.ct_coin.coinList.Add(childTransform);
            }
            if (childTransform.name.Contains("sign"))
            {
                onlySaveObjPosition(childTransform.gameObject);
                checkPoint(childTransform, unCombineRoot);
            }
            if (childTransform.name.Contains("brakeTrigger"))
            {
                onlySaveObjPosition(childTransform.gameObject);
                brake(childTransform, unCombineRoot);
            }
            if (childTransform.name.Contains("handleTrigger"))
            {
                onlySaveObjPosition(childTransform.gameObject);
                handle(childTransform, unCombineRoot);
            }
            if (childTransform.name.Contains("titlTrigger"))
            {
                onlySaveObjPosition(childTransform.gameObject);
                titl(childTransform, unCombineRoot);
            }
            if (childTransform.name.Contains("notirTrigger"))
            {
                onlySaveObjPosition(childTransform.gameObject);
                nitro(childTransform, unCombineRoot);
            }
            if (childTransform.name.Equals("wind"))
            {
                addWind(childTransform);
                childTransform.parent = unCombineRoot.transform;
            }
            if (childTransform.name.Equals("houseSmoke")&&!GameData.isSmallScreen)  
            {
                // Random.Range with integer bounds excludes the upper bound, so it returns 0, 1 or
                // 2. Smoke appears on about one marker in three, with random size, speed and
                // lifetime.
                if (Random.Range(0,3)==1)
                {
                    GameObject houseSmoke1 = Instantiate(houseSmoke) as GameObject;
                    houseSmoke1.transform.position = childTransform.position;
                    houseSmoke1.transform.parent = childTransform;
                    ParticleSystem p = houseSmoke1.GetComponent<ParticleSystem>();
                    p.startSize=Random.Range(0.8f, 1.4f);
                    p.startSpeed=Random.Range(1f, 4f);
                    p.startLifetime=Random.Range(2f, 5f);
                    p.Play();
                }
                
            }
            // Any name containing "dimian" gets ground colliders. Only the exact name "dimian" is
            // kept in ground, which setGroundLightmap uses.
            if (childTransform.name.Contains("dimian"))
            {
                if (childTransform.name.Equals("dimian"))
                {
                    ground = childTransform.gameObject;
                }
                MeshCollider mc=null;
                if (childTransform.renderer!=null)
                {
                    if (childTransform.gameObject.GetComponent<MeshCollider>()==null)
                    {
                        childTransform.gameObject.AddComponent<MeshCollider>();
                    }
                    mc = childTransform.gameObject.GetComponent<MeshCollider>();
                    mc.sharedMaterial=sceneNormalPhysicsMaterial;
                }
                else
                {
                    // When the ground object has no renderer itself, its direct children with
                    // renderers get the colliders instead.
                    foreach (Transform tansform in childTransform.GetComponentInChildren<Transform>())
                    {
                        if (tansform.gameObject.renderer==null)
                        {
                            continue;
                        }
                        if (tansform.gameObject.GetComponent<MeshCollider>()==null)
                        {
                            tansform.gameObject.AddComponent<MeshCollider>();
                        }
                        mc = tansform.gameObject.GetComponent<MeshCollider>();

                        mc.sharedMaterial=sceneNormalPhysicsMaterial;
                    }
                }
            }
        }
        // Sorted once, after every marker has been registered, so the order does not depend on
        // hierarchy order.
        ct_game.controler.ct_checkPoint.sortCheckPoint();
        ct_game.controler.ct_coin.sortCoin();
    }
    /// <summary>
    /// handle, titl, nitro and brake share one pattern: move the marker to the uncombined root,
    /// then have the checkpoint controller build the matching trigger from the shared cube prefab.
    /// </summary>
    public void handle(Transform tran,GameObject unCombineRoot)
    {
        tran.parent = unCombineRoot.transform;
        ct_game.controler.ct_checkPoint.createHandelTrigger(baseCubeTrigger, tran);
    }
    public void titl(Transform tran, GameObject unCombineRoot)
    {
        tran.parent = unCombineRoot.transform;
        ct_game.controler.ct_checkPoint.createTitlTrigger(baseCubeTrigger, tran);
    }
    public void nitro(Transform tran, GameObject unCombineRoot)
    {
        tran.parent = unCombineRoot.transform;
        ct_game.controler.ct_checkPoint.createNitroTrigger(baseCubeTrigger, tran);
    }
    public void brake(Transform tran, GameObject unCombineRoot)
    {
        tran.parent = unCombineRoot.transform;
        ct_game.controler.ct_checkPoint.createBrakeTrigger(baseCubeTrigger, tran);
    }
    /// <summary>
    /// Registers a checkpoint marker and builds its trigger. The trigger uses zero offset and a
    /// range from -100 to 100. The last direct child of the marker becomes the directive object. A
    /// marker without children reuses the directive left from an earlier checkpoint.
    /// </summary>
    public void checkPoint(Transform tran, GameObject unCombineRoot)
    {
        ct_game.controler.ct_checkPoint.checkPointList.Add(tran);
        Vector3 relativePosition = new Vector3(0, 0, 0);
        foreach (Transform childTransform in tran.GetComponentInChildren<Transform>())
        {
            directive = childTransform.gameObject;
        }
        float begin = -100;
        float end = 100;
        ct_game.controler.ct_checkPoint.createTrigger(directive, baseCubeTrigger, tran, relativePosition, begin, end);
        tran.parent = unCombineRoot.transform;
    }



    /// <summary>
    /// Builds paired wind triggers from children of a "wind" marker. A "-" prefix gives force -2
    /// with the negative-direction particle, and "+" gives force 0.5 with the forward particle.
    /// Only the last start and the last end found are linked to each other. The marker is expected
    /// to contain at least one of each.
    /// </summary>
    public void addWind(Transform parent)
    {
        WindSnowTrigger windStart=null;
        WindSnowTrigger windEnd=null;
        foreach (Transform child in parent.GetComponentsInChildren<Transform>())
        {
            if (child.name.Contains("-windStart"))
            {
                onlySaveObjPosition(child.gameObject);
                GameObject startTrigger = Instantiate(baseCubeTrigger)as GameObject;
                startTrigger.name=child.name+"_trigger";
                startTrigger.transform.parent=child;
                windStart = startTrigger.AddComponent<WindSnowTrigger>();
                // The trigger is placed at the marker's world position and parented to the marker.
                windStart.createTrigger(child.position);
                windStart.ct_game=ct_game;
                windStart.force=-2;
                windStart.isTriggerStart=true;
                windStart.isNegativeDirectionSnowWind=true;
                windStart.particle=negativeDirectionSnowWind;
            }
            if (child.name.Contains("-windEnd"))
            {

                onlySaveObjPosition(child.gameObject);
                GameObject endTrigger = Instantiate(baseCubeTrigger)as GameObject;
                endTrigger.name = child.name + "_trigger";
                endTrigger.transform.parent = child;
                 windEnd = endTrigger.AddComponent<WindSnowTrigger>();
                 windEnd.createTrigger(child.position);
                 windEnd.ct_game = ct_game;
                 windEnd.isNegativeDirectionSnowWind = true;
                 windEnd.force=-2;
                 windEnd.isTriggerStart = false;
                 windEnd.particle = negativeDirectionSnowWind;
            }


            if (child.name.Contains("+windStart"))
            {

                onlySaveObjPosition(child.gameObject);
                GameObject startTrigger = Instantiate(baseCubeTrigger)as GameObject;
                startTrigger.name = child.name + "_trigger";
                startTrigger.transform.parent = child;
                windStart = startTrigger.AddComponent<WindSnowTrigger>();
                windStart.createTrigger(child.position);
                windStart.isNegativeDirectionSnowWind = false;
                windStart.ct_game = ct_game;
                windStart.force = 0.5f;
                windStart.isTriggerStart = true;
                windStart.particle=forwardDirectionSnowWind;
               
            }
            if (child.name.Contains("+windEnd"))
            {

                onlySaveObjPosition(child.gameObject);
                GameObject endTrigger = Instantiate(baseCubeTrigger)as GameObject;
                endTrigger.name = child.name + "_trigger";
                endTrigger.transform.parent = child;
                windEnd = endTrigger.AddComponent<WindSnowTrigger>();
                windEnd.createTrigger(child.position);
                windEnd.isNegativeDirectionSnowWind = false;
                windEnd.force=0.5f;
                windEnd.ct_game = ct_game;
                windEnd.isTriggerStart = false;
                windEnd.particle=forwardDirectionSnowWind;
            }
        }
        // Each end knows its start and each start knows its end, so either trigger can reach its
        // partner.
        windStart.windSnowTrigger = windEnd;
        windEnd.windSnowTrigger = windStart;
    }
    /// <summary>
    /// Names containing "cf" are not combined; every other prefab name is static-batched.
    /// </summary>
    bool checkIsCombine(string s)
    {
        if (s.Contains("cf"))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Adds colliders and gameplay behaviour to one placed instance based on its name. The
    /// "_meshCollider", "_boxCollider", "_capCollider" and "_sphereCollider" flags may appear
    /// anywhere in the name. The text before the first across separator is the prefab type that
    /// selects the behaviour below. For example, "cf-zd" plus a separator and a suffix selects
    /// Bomb.
    /// </summary>
    void extraAddPrefabMessage(GameObject prefab)
    {
        if (prefab.name.Contains("_meshCollider"))
        {
            MeshCollider meshCollider=prefab.AddComponent<MeshCollider>();
            meshCollider.smoothSphereCollisions=true;
            setPhyMaterial(meshCollider,prefab.name);
        }
        if (prefab.name.Contains("_boxCollider"))
        {
            BoxCollider boxCollider=prefab.AddComponent<BoxCollider>();
            setPhyMaterial(boxCollider,prefab.name);
        }
        if (prefab.name.Contains("_capCollider"))
        {
            CapsuleCollider capsuleCollider=prefab.AddComponent<CapsuleCollider>();
            setPhyMaterial(capsuleCollider,prefab.name);
        }
        if (prefab.name.Contains("_sphereCollider"))
        {
            SphereCollider sphereCollider=prefab.AddComponent<SphereCollider>();
            setPhyMaterial(sphereCollider,prefab.name);
        }
        string[] colliderMessage = prefab.name.Split(GlobalDefine.Seperator_Across_Array);
        string prefabName = colliderMessage[0];
        // Collider conversion runs for every instance, before any type-specific behaviour is
        // attached.
        ct_game.controler.converCollider.convertCollider(prefabName,prefab);
        if (prefabName.Equals("cf-fsab"))
        {
            // Walks only direct children. Blade parts named "fs-b" get a Fan, and every child gets
            // a mesh collider.
            foreach (Transform transform in prefab.GetComponentInChildren<Transform>())
            {
                if (transform.name.Contains("fs-b"))
                {
                    Fan fan = transform.gameObject.AddComponent<Fan>();
                    fan.createFan(baseCubeTrigger, prefab.name,prefab);
                    fan.ct_motor = ct_game.controler.ct_motor;
                    fanList.Add(fan);
                    MeshCollider meshCollider=transform.gameObject.AddComponent<MeshCollider>();
                    setPhyMaterial(meshCollider,transform.name);
                }
                else
                {
                    MeshCollider meshCollider=transform.gameObject.AddComponent<MeshCollider>();
                    setPhyMaterial(meshCollider,transform.name);
                }
            }
        }
        if (prefabName.Equals("sn-a"))
        {
            Concretepipe concretepipe = prefab.AddComponent<Concretepipe>();
            concretepipe.addMessage(basePipeTrigger);
            concretePipeList.Add(concretepipe);
        }
        if (prefabName.Equals("cf-zd"))
        {
            Bomb bomb = prefab.AddComponent<Bomb>();
            bomb.controler=ct_game.controler;
        }
        if (prefabName.Equals("cf-sjtc"))
        {
            foreach (Transform transform in prefab.GetComponentInChildren<Transform>())
            {
                if (transform.name.Contains("sjt-b"))
                {
                    Lift lift = transform.gameObject.AddComponent<Lift>();
                    // The integer passed to createLiftTrigger differs per prefab type: 0 here, 1
                    // for cf-sjtb, 2 for cf-sjta and 3 for cf-jzx and cf-sjtz.
                    lift.createLiftTrigger(ct_game.controler,0,prefab.name);
                }
                else
                {
                    MeshCollider meshCollider=transform.gameObject.AddComponent<MeshCollider>();
                    setPhyMaterial(meshCollider,transform.name);
                }
            }
        }
        if (prefabName.Equals("cf-sjtb"))
        {
            foreach (Transform transform in prefab.GetComponentInChildren<Transform>())
            {
                if (transform.name.Contains("sjt-b"))
                {
                    Lift lift = transform.gameObject.AddComponent<Lift>();
                    lift.createLiftTrigger(ct_game.controler,1,prefab.name);
                }
                else
                {
                    MeshCollider meshCollider=transform.gameObject.AddComponent<MeshCollider>();
                    setPhyMaterial(meshCollider,transform.name);
                }
            }
        }
        if (prefabName.Equals("cf-sjtcd"))
        {
            foreach (Transform transform in prefab.GetComponentInChildren<Transform>())
            {
                if (transform.name.Contains("sjt-c"))
                {
                    Bouncing bouncing = transform.gameObject.AddComponent<Bouncing>();
                    MeshCollider meshCollider=transform.gameObject.AddComponent<MeshCollider>();
                    setPhyMaterial(meshCollider,transform.name);
                    bouncing.buildBounce(prefab.name,ct_game.controler);
                }
                else
                {
                    MeshCollider meshCollider=transform.gameObject.AddComponent<MeshCollider>();
                    setPhyMaterial(meshCollider,transform.name);
                }
            }
        }
        if (prefabName.Equals("cf-sjta"))
        {
            Lift lift = prefab.AddComponent<Lift>();
            lift.createLiftTrigger(ct_game.controler,2,prefab.name);
        }
        if (prefabName.Equals("cf-jzx") || prefabName.Equals("cf-sjtz"))
        {
            Lift lift = prefab.AddComponent<Lift>();
            lift.createLiftTrigger(ct_game.controler,3,prefab.name);
        }
        if (prefabName.Equals("cf-yta") || prefabName.Equals("cf-ytb") || prefabName.Equals("cf-snc"))
        {
            if (prefabName.Equals("cf-snc"))
            {
                MeshCollider meshCollider = prefab.GetComponent<MeshCollider>();
                if (meshCollider!=null)
                {
                    // Convex is set only if a mesh collider already exists on the root.
                    meshCollider.convex=true;
                }
            }
            MoveObj yt=prefab.AddComponent<MoveObj>();
            if (prefabName.Equals("cf-yta"))
            {
                Fire fire=prefab.AddComponent<Fire>();
                fire.controler=ct_game.controler;
                fire.ct_motor=ct_game.controler.ct_motor;
                // cf-yta gets a Fire component, and its move trigger uses mode 0. cf-ytb and
                // cf-snc use mode 1.
                yt.createMoveTrigger(baseCubeTrigger, prefab.name, 0);
            }
            else if (prefabName.Equals("cf-ytb") || prefabName.Equals("cf-snc"))
            {
                yt.createMoveTrigger(baseCubeTrigger, prefab.name, 1);
            }
        }
        if (prefabName.Equals("yt-a"))
        {
            Fire fire=prefab.AddComponent<Fire>();
            fire.controler=ct_game.controler;
            fire.ct_motor=ct_game.controler.ct_motor;
            MoveObj yt=prefab.AddComponent<MoveObj>();
            yt.createFireBucket();
        }
        if (prefabName.Equals("cf-gtb") || prefabName.Equals("cf-gtd")
            || prefabName.Equals("cf-gtg") || prefabName.Equals("cf-yh") || prefabName.Equals("cf-hqa") || prefabName.Equals("cf-gtda") || prefabName.Equals("cf-gtea") || prefabName.Equals("cf-tbca") || prefabName.Equals("cf-gtab"))
        {
            RotateBucket rotateBucket = prefab.AddComponent<RotateBucket>();
            if (prefabName.Equals("cf-gtb") || prefabName.Equals("cf-yh") || prefabName.Equals("cf-hqa") || prefabName.Equals("cf-tbca") || prefabName.Equals("cf-gtab"))
            {
                // The bucket mode comes from the type: 0 for the first group, 1 for cf-gtd and
                // cf-gtg, and 2 for the rest of the outer list (cf-gtda and cf-gtea).
                rotateBucket.buildBucket(prefab.name, ct_game.controler.ct_motor.myMotor, 0);
            }
            else if (prefabName.Equals("cf-gtd") || prefabName.Equals("cf-gtg"))
            {
                rotateBucket.buildBucket(prefab.name, ct_game.controler.ct_motor.myMotor, 1);
            }
            else
            {
                rotateBucket.buildBucket(prefab.name, ct_game.controler.ct_motor.myMotor, 2);
            }
        }
        if (prefabName.Equals("cf-ttb") || prefabName.Equals("cf-gtf")
            || prefabName.Equals("cf-dsb") || prefabName.Equals("cf-dsbb") || prefabName.Equals("cf-ttf") || prefabName.Equals("cf-tgb") || prefabName.Equals("cf-tbc") || prefabName.Equals("cf-tbb") || prefabName.Equals("cf-ttd") || prefabName.Equals("cf-hba") || prefabName.Equals("cf-tbd") || prefabName.Equals("cf-tbb") || prefabName.Equals("cf-tbe"))
        {
            JointMoveObj yt = prefab.AddComponent<JointMoveObj>();
            yt.createJoint(prefab.name,0);
        }
        if (prefabName.Equals("cf-gte") || prefabName.Equals("cf-xza"))
        {
            MoveObj yt = prefab.AddComponent<MoveObj>();
            yt.createMoveTrigger(baseCubeTrigger, prefab.name, 1);
        }
        if (prefabName.Equals("cf-xzb") || prefabName.Equals("cf-xze") || prefabName.Equals("cf-dlmb") || prefabName.Equals("cf-gtaa"))
        {
            if (prefabName.Equals("cf-xze") || prefabName.Equals("cf-gtaa"))
            {
                MeshCollider meshCollider = prefab.GetComponent<MeshCollider>();
                if (meshCollider != null)
                {
                    meshCollider.convex = true;
                }
            }
            MoveObj yt =prefab.AddComponent<MoveObj>();
            yt.createMoveTrigger(prefab.name);
            if (prefabName.Equals("cf-dlmb"))
            {
                yt.isStay = true;
            }
        }
        if (prefabName.Equals("cf-jzxb"))
        {
            JointMoveObj yt =prefab.AddComponent<JointMoveObj>();
                yt.createJoint(prefab.name,1);
            yt.myBiker = ct_game.controler.ct_biker.myBiker;
        }
        if (prefabName.Equals("cf-sntt"))
        {
            TriggerBucket teabucket =prefab.AddComponent<TriggerBucket>();
            teabucket.buildTrigger(ct_game.controler, prefab.name);
        }
        if (prefabName.Equals("cf-hq") && !GameData.isSmallScreen)
        {
            Fire fire = prefab.AddComponent<Fire>();
            fire.controler = ct_game.controler;
            fire.ct_motor = ct_game.controler.ct_motor;
            // A flame is built from legacy particle components on small screens is skipped. The
            // emitter is added by type name, and the renderer uses huoyanMaterial.
            ParticleEmitter emitter = (ParticleEmitter)prefab.gameObject.AddComponent("MeshParticleEmitter");
             ParticleAnimator particleAnimator = prefab.gameObject.AddComponent<ParticleAnimator>();
           ParticleRenderer particleRenderer = prefab.gameObject.AddComponent<ParticleRenderer>();

            emitter.minSize = 0.8f;
            emitter.maxSize = 1;
            emitter.minEnergy = 0.5f;
            emitter.maxEnergy = 0.8f;
            emitter.minEmission = 35;
            emitter.maxEmission = 45;
            emitter.localVelocity = new Vector3(0, 0, 2.5f);
            emitter.rndVelocity = new Vector3(0.4f, 0.4f, 0);
            particleAnimator.force = new Vector3(0, 0.2f, 0);
            particleAnimator.rndForce = new Vector3(0, 0.1f, 0);
            particleRenderer.material = huoyanMaterial;
        }

        if (prefabName.Equals("cf-hbe"))
        {
            CrashPlate crashPlate =prefab.AddComponent<CrashPlate>();
            crashPlate.controler=ct_game.controler;
        }
        if (prefabName.Equals("cf-tqa"))
        {
            Brige brige =prefab.AddComponent<Brige>();
            brige.buildBrige(ct_game.controler.ct_motor.myMotor,prefab.name);
        }
    }
    /// <summary>
    /// Subtracts the start marker's world position from the level root. With parent at zero and
    /// start at (100, 5, 300), parent moves to (-100, -5, -300) and the start sits at the origin.
    /// The UI then gets the start, checkpoints, coins and end after the shift.
    /// </summary>
    void coordinateAdjust(GameObject root)
    {
        Vector3 position = ct_game.controler.ct_start.startTransform.position;
        root.transform.position-=position;

        ct_game.controler.gamingDisplayUI.displayRoadMessage(ct_game.controler.ct_start.startTransform,(Transform[])ct_game.controler.ct_checkPoint.checkPointList.ToArray(typeof(Transform)),(Transform[])ct_game.controler.ct_coin.coinList.ToArray(typeof(Transform)),ct_game.controler.ct_end.endTransform);
        setGroundLightmap();
    }
    /// <summary>
    /// Applies ground lightmap data from a text file named after the map indices. It is skipped in
    /// OWN_SCENE and BASE_SCENE modes, where the ground from the previous run is kept. A missing
    /// file leaves the ground unchanged.
    /// </summary>
    public void setGroundLightmap()
    {
        if (GameData.isRestartScene==GlobalDefine.OWN_SCENE||GameData.isRestartScene==GlobalDefine.BASE_SCENE)
        {
            return;
        }
          TextAsset textAsset = Resources.Load("Scene/LightMap/Ground/"+GameData.bigMapIndex+"_"+GameData.smallMapIndex+"_txt") as TextAsset;
          if (textAsset==null)
          {
              return;
          }
          string lightmapText = textAsset.text;

          string[] splits = lightmapText.Split(GlobalDefine.Seperator_Part_Array);
          if (ground.renderer!=null)
          {
              // A ground with its own renderer uses the second-to-last part. For example, with 5
              // parts that is index 3.
              string[] points = splits[splits.Length - 2].Split(GlobalDefine.Seperator_Data_Array);
              ground.renderer.lightmapIndex = 1;
              ground.renderer.lightmapTilingOffset = new Vector4(Func.parseStr(points[0]),Func.parseStr(points[1]),Func.parseStr(points[2]),Func.parseStr(points[3]));
          }
          else
          {
              int index = 0;
            // Without a renderer, each direct child except "groundUp" takes the next part in
            // order, starting at index 0. Every counted child must have a renderer.
            foreach (Transform transform in   ground.GetComponentInChildren<Transform>())
            {
              
                if (transform.name.Contains("groundUp"))
                {

                    continue;
                }
                string[] points = splits[index].Split(GlobalDefine.Seperator_Data_Array);
                index++;
                transform.renderer.lightmapIndex = 1;

                transform.renderer.lightmapTilingOffset = new Vector4(Func.parseStr(points[0]), Func.parseStr(points[1]), Func.parseStr(points[2]), Func.parseStr(points[3]));                
            }
          }
    }


    /// <summary>
    /// Maps the code from checkPhyMaterial to a shared physics material: 0 gives normal, 1 gives
    /// max and 2 gives min. Any other value leaves the collider's material unchanged.
    /// </summary>
    public void setPhyMaterial(Collider collider, string s) 
    { 
        if (checkPhyMaterial(s) == 0) 
        { 
            collider.sharedMaterial = sceneNormalPhysicsMaterial; 
        } 
        else if (checkPhyMaterial(s) == 1) 
        { 
            collider.sharedMaterial = sceneMaxPhysicsMaterial; 
        } 
        else if (checkPhyMaterial(s) == 2) 
        { 
            collider.sharedMaterial = sceneMinPhysicsMaterial; 
        } 
    }

    public int checkPhyMaterial(string s)
    {
        return 0;
    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so the renderer and mesh filter still exist
    /// during the rest of this build pass.
    /// </summary>
    void onlySaveObjPosition(GameObject obj)
    {
        Destroy(obj.gameObject.renderer);
        Destroy(obj.gameObject.GetComponent<MeshFilter>());
    }
    /// <summary>
    /// Invariant culture makes "1.5" parse the same way under every device locale.
    /// </summary>
    static float parse(string s)
    {
        return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// Shows the bounds flare. Every rigidbody under the level root gets ten times its mass and
    /// loses all position and rotation constraints.
    /// </summary>
    public void over()
    {
        if (boundsFlare!=null)
        {
            boundsFlare.active=true;
        }
        foreach (Transform child in this.parent.GetComponentsInChildren<Transform>())
        {
            if (child.gameObject.rigidbody!=null)
            {
                child.gameObject.rigidbody.mass*=10;
                child.gameObject.rigidbody.constraints=RigidbodyConstraints.None;
            }
        }
    }
    /// <summary>
    /// Collects the grandchildren of the static root, skipping the terrain, into overHideObjList.
    /// Those more than 200 units behind the motor on z are disabled. For example, with the motor at
    /// z 450, an object at z 200 is 250 behind and is hidden. Repeated calls append to the list
    /// until reset clears it.
    /// </summary>
    public void hideSth()
    {
        foreach (Transform child in sceneStaticRootCombine.GetComponentInChildren<Transform>())
        {
            if (child.name.Equals("terrain"))
            {
                continue;
            }
            foreach (Transform child1 in child.GetComponentInChildren<Transform>())
            {
                    overHideObjList.Add(child1.gameObject);
            }
        }
        for (int i=0;i<overHideObjList.Count ;i++ )
        {
           
                Vector3 pos=ct_game.controler.ct_motor.myMotor.motorRigidbody.transform.position;
           
                if ((pos.z  - overHideObjList[i].transform.position.z) > 200)
                {
                    overHideObjList[i].SetActiveRecursively(false);
                }
        }
    }
}
