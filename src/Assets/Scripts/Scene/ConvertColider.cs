/*
 * Replaces the collider of a scene object, chosen by a type-name string, and gives the colliders
 * under it a shared physics material. convertCollider compares the name with a fixed set of
 * literals. For most names it removes the object's own collider and attaches a clone of the
 * matching template field as a child. A few names instead get a BoxCollider with hard-coded bounds
 * or a SphereCollider, and three names patch the object's direct children. Each replacement is
 * followed by a call to addPhyMaterial on the whole object, while a name matching no literal
 * leaves the object untouched and applies no material.
 */
using UnityEngine;

public class ConvertColider : MonoBehaviour
{
    /// <summary>
    /// Collider templates: each one is read by exactly one branch of convertCollider
    /// (cf_gtb_collider's branch serves two names). Only a clone is parented to the scene object,
    /// so one template can serve any number of objects, and a branch throws if its template is
    /// unassigned.
    /// </summary>
    public GameObject car_a_collider;
    public GameObject car_b_collider;

    public GameObject cf_dsb_collider;
    public GameObject cf_dsbb_collider;
    public GameObject cf_gtf_collider;
    public GameObject cf_sntt_collider;//cf-sntt
    public GameObject cf_jzxb_collider;
    public GameObject cf_gtb_collider;
    /// <summary>
    /// These two templates are added alongside a BoxCollider on a child object, not in place of it.
    /// </summary>
    public GameObject cf_sjtb_collider;
    public GameObject cf_sjtc_collider;
    public GameObject cf_yta_collider;
    public GameObject cf_ytb_collider;

    public GameObject gt_f_collider;
    public GameObject hb_a_collider;
    public GameObject jzx_a_collider;
    public GameObject tt_h_collider;
    public GameObject lt_a_collider;
    public GameObject lt_b_collider;
    public GameObject w_b_collider;
    public GameObject w_c_collider;
    public GameObject w_e_collider;
    public GameObject w_d_collider;
    public GameObject w_i_collider;
    public GameObject tb_a_collider;
    public GameObject tb_b_collider;
    public GameObject tb_c_collider;
    public GameObject tb_d_collider;
    public GameObject tb_g_collider;
    public GameObject sn_c_collider;
    public GameObject yt_a_collider;
    public GameObject yt_b_collider;
    public GameObject sn_a_collider;
    public GameObject xz_c_collider;
    public GameObject ds_a_collider;
    public GameObject xz_a_collider;
    /// <summary>
    /// Assigned as the sharedMaterial of every collider addPhyMaterial reaches, so editing this one
    /// asset's friction or bounce changes all of them at once.
    /// </summary>
    public PhysicMaterial sceneMaterial;

    /// <summary>
    /// Walks the object itself plus its descendants (GetComponentsInChildren includes the root and,
    /// with no argument, skips inactive ones). It sets sceneMaterial on the one Collider
    /// GetComponent returns per GameObject, so a second collider on the same GameObject is left as
    /// it was. Clones parented by convertCollider are reached because they are attached before this
    /// is called.
    /// </summary>
    public void addPhyMaterial(GameObject prefab)
    {
        foreach (Transform child in prefab.GetComponentsInChildren<Transform>())
        {
            if (child.GetComponent<Collider>() != null)
            {
                Collider c = child.GetComponent<Collider>();
                // sharedMaterial is set instead of material, so Unity does not make a per-collider
                // copy of the material.
                c.sharedMaterial = sceneMaterial;
            }
        }
    }

    /// <summary>
    /// name must not be null, since Equals is called on it. The checks are separate if blocks, but
    /// every literal is distinct and compared exactly and case-sensitively ("cf-jzx" never matches
    /// "cf-jzxb"), so at most one block runs per call. prefab is changed in place and nothing is
    /// returned.
    /// </summary>
    public void convertCollider(string name, GameObject prefab)
    {
        if (name.Equals("car-a"))
        {
            // DestroyImmediate removes the collider at once rather than at the end of the frame,
            // so the later addPhyMaterial walk sees only the new colliders. Only the single
            // collider GetComponent returns is removed if the object has several.
            DestroyImmediate(prefab.GetComponent<Collider>());
            // The clone starts at the template's own stored pose, which has nothing to do with
            // prefab.
            GameObject collider = Instantiate(car_a_collider) as GameObject;
            // Setting parent keeps the clone's world pose, so position and rotation are copied
            // from prefab only after parenting. For example, a prefab at (10,0,5) turned 90° about
            // Y gives the clone origin (10,0,5) with that same turn.
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            // A local scale of 1 under the parent makes the clone inherit prefab's scale: a prefab
            // scaled by 2 ends up with a collider twice the template's size.
            collider.transform.localScale = new Vector3(1, 1, 1);
            // This runs after the clone is attached so the template's colliders receive
            // sceneMaterial as well as any others on prefab.
            addPhyMaterial(prefab);
        }

        // From here to hb-a every block repeats the car-a steps exactly, differing only in the
        // name literal and the template field cloned.
        if (name.Equals("car-b"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(car_b_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("xz-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(xz_a_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("ds-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(ds_a_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("xz-c"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(xz_c_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("sn-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(sn_a_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("sn-c"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(sn_c_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("yt-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(yt_a_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("yt-b"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(yt_b_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("cf-yta"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(cf_yta_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("cf-ytb"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(cf_ytb_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("tb-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(tb_a_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("tb-b"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(tb_b_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("tb-c"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(tb_c_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("tb-d"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(tb_d_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("tb-g"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(tb_g_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("lt-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(lt_a_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("w-b"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(w_b_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("w-c"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(w_c_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("w-e"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(w_e_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("w-i"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(w_i_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("w-d"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(w_d_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("lt-b"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(lt_b_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("cf-dsb"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(cf_dsb_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        // Two names share one template: "cf-gtb" and "gt-b" both clone cf_gtb_collider.
        if (name.Equals("cf-gtb")||name.Equals("gt-b"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(cf_gtb_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("cf-dsbb"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(cf_dsbb_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("cf-gtf"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(cf_gtf_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        // "gt-f" uses gt_f_collider while "cf-gtf" above uses cf_gtf_collider, so the two are
        // separate templates.
        if (name.Equals("gt-f"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(gt_f_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("jzx-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(jzx_a_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }


        if (name.Equals("tt-h"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(tt_h_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        if (name.Equals("hb-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(hb_a_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        // No template here: a BoxCollider is added straight onto prefab, and its center and size
        // are in prefab's local space.
        if (name.Equals("cf-jzx"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            BoxCollider collider = prefab.AddComponent<BoxCollider>();
            // The box spans x ±3.2, y ±7.1 and z from -28.7 to -22.7 (-25.7 ± 3), so it sits well
            // off the object's pivot along local z.
            collider.center = new Vector3(0, 0, -25.7f);
            collider.size = new Vector3(6.4f, 14.2f, 6);
            addPhyMaterial(prefab);
        }

        // Distinct from "cf-jzx" above because Equals needs an exact match; this name clones
        // cf_jzxb_collider instead of building a box.
        if (name.Equals("cf-jzxb"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            GameObject collider = Instantiate(cf_jzxb_collider) as GameObject;
            collider.transform.parent = prefab.transform;
            collider.transform.position = prefab.transform.position;
            collider.transform.rotation = prefab.transform.rotation;
            collider.transform.localScale = new Vector3(1, 1, 1);
            addPhyMaterial(prefab);
        }

        // Builds a thin local box on prefab: 2.85 by 3.38 across, and only 0.22 deep, so z runs
        // from -0.51 to -0.29.
        if (name.Equals("cf-sjta"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            BoxCollider collider = prefab.AddComponent<BoxCollider>();
            collider.center = new Vector3(0, 0, -0.4f);
            collider.size = new Vector3(2.85f, 3.38f, 0.22f);
            addPhyMaterial(prefab);
        }
        
        // Unlike the blocks above, prefab's own collider is left alone; only matching children are
        // changed.
        if (name.Equals("cf-sjtb"))
        {
            // GetComponentInChildren<Transform>() returns prefab's own Transform, because the
            // object itself is searched first. A foreach over a Transform visits its direct
            // children only, so grandchildren are never checked.
            foreach (Transform child in prefab.GetComponentInChildren<Transform>())
            {
                // Contains is a substring test, so every direct child whose name includes "sjt-b"
                // is changed, and more than one can match.
                if (child.name.Contains("sjt-b"))
                {
                    DestroyImmediate(child.gameObject.GetComponent<Collider>());
                    // The box sits in the child's local space: z from -1.32 to -1.02 (-1.17 ±
                    // 0.15), 2.247 wide and 3.9 high.
                    BoxCollider collider = child.gameObject.AddComponent<BoxCollider>();
                    collider.center = new Vector3(0, 0, -1.17f);
                    collider.size = new Vector3(2.247f, 3.9f, 0.3f);

                    // The template clone is attached to the child as well as the box, so that
                    // child ends up with both the BoxCollider and the template's colliders.
                    GameObject prefab2 = Instantiate(cf_sjtb_collider) as GameObject;
                    prefab2.transform.parent = child;
                    prefab2.transform.position = child.position;
                    prefab2.transform.rotation = child.rotation;
                    prefab2.transform.localScale = new Vector3(1, 1, 1);
                    // addPhyMaterial walks the whole prefab on each matching child, so with two
                    // matches every collider is given the same material twice. If no child
                    // matches, it is not called at all.
                    addPhyMaterial(prefab);
                }
            }
        }

        // Only direct children whose names contain "cf-ttd" are changed; each loses its collider
        // and gains a cf_sntt_collider clone, with no box added.
        if (name.Equals("cf-sntt"))
        {
            foreach (Transform child in prefab.GetComponentInChildren<Transform>())
            {
                if (child.name.Contains("cf-ttd"))
                {
                    DestroyImmediate(child.gameObject.GetComponent<Collider>());
                    GameObject collider = Instantiate(cf_sntt_collider) as GameObject;
                    collider.transform.parent = child;
                    collider.transform.position = child.position;
                    collider.transform.rotation = child.rotation;
                    collider.transform.localScale = new Vector3(1, 1, 1);
                    // As in the cf-sjtb loop, the whole prefab is re-walked once per matching
                    // child.
                    addPhyMaterial(prefab);
                }
            }
        }

        // This case searches for the same "sjt-b" substring as cf-sjtb but uses a deeper box and
        // its own template.
        if (name.Equals("cf-sjtc"))
        {
            foreach (Transform child in prefab.GetComponentInChildren<Transform>())
            {
                if (child.name.Contains("sjt-b"))
                {
                    DestroyImmediate(child.gameObject.GetComponent<Collider>());
                    BoxCollider collider = child.gameObject.AddComponent<BoxCollider>();
                    // The box runs from z -1.5 to -1.0 (-1.25 ± 0.25), so it is deeper and set
                    // further back along z than the cf-sjtb box (-1.32 to -1.02).
                    collider.center = new Vector3(0, 0, -1.25f);
                    collider.size = new Vector3(2.247f, 3.9f, 0.5f);

                    GameObject prefab2 = Instantiate(cf_sjtc_collider) as GameObject;
                    prefab2.transform.parent = child;
                    prefab2.transform.position = child.position;
                    prefab2.transform.rotation = child.rotation;
                    prefab2.transform.localScale = new Vector3(1, 1, 1);
                    addPhyMaterial(prefab);
                }
            }
        }

        // Three names fall back to a plain sphere on prefab instead of a template or box.
        if (name.Equals("cf-gtaa") || name.Equals("cf-gtab") || name.Equals("gt-a"))
        {
            DestroyImmediate(prefab.GetComponent<Collider>());
            // No center or radius is set here, so the sphere keeps the values Unity gives a newly
            // added SphereCollider.
            prefab.AddComponent<SphereCollider>();
            addPhyMaterial(prefab);
        }
    }
}
