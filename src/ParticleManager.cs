/*
 * Looks up inspector-assigned particle systems by name for other code, through a static Instance
 * that is set in Awake and kept across scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleManager : MonoBehaviour
{
	[System.Serializable]
	public class ParticleDefinition
	{
		public ParticleSystem particleSystem;
		public string name = string.Empty;
	}
	
	public List<ParticleDefinition> particleDefinitions = new List<ParticleDefinition>();
	
	//-------------------------------
	// Singleton
	//-------------------------------
	private ParticleManager () {}
	
	private static ParticleManager instance = null;
	public static ParticleManager Instance {
		get { return instance; }
	}
	//----------------------------
	
	void Awake()
	{
		// Each Awake replaces the static reference with the newest object.
		instance = this;
		
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public ParticleSystem GetParticle(string particleName)
	{
		// Searches in list order, so with duplicate names the first entry wins; no match logs a
		// warning and returns null.
		foreach(ParticleDefinition particleDefinition in particleDefinitions)
		{
			if(particleDefinition.name == particleName)
			{
				return particleDefinition.particleSystem;
			}
		}
		
		Debug.LogWarning("PARTICLE_MANAGER: Particle not found " + particleName);
		
		return null;
	}
	
}
