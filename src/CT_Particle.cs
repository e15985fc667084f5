/*
 * Keeps particle objects keyed by name, parenting each under this transform with a back-reference;
 * reset destroys them all and empties the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class CT_Particle : MonoBehaviour {

	public Controler controler;
	public Dictionary<string,BaseParticle> baseParticleDir = new Dictionary<string, BaseParticle>();
	public int sumNumber = 0;
	
	public void register(BaseParticle baseParticle, string s)
	{
		// Dictionary.Add throws on a duplicate name.
		baseParticleDir.Add(s,baseParticle);
		baseParticle.ct_particle = this;
		baseParticle.gameObject.name = s;
		baseParticle.transform.parent = transform;
	}
	
	public void reset()
	{
		foreach(KeyValuePair<string,BaseParticle> pair in baseParticleDir)
		{
			DestroyImmediate(pair.Value.gameObject);
		}
		baseParticleDir.Clear();
	}
}
