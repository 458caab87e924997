/*
 * Switches an ice wall between whole and smashed. Activate works once until Reset: it hides this
 * renderer, shows the separate smashed renderer and plays the ice crunch sound. crackIce only
 * swaps in the cracked material. Reset restores the material saved in Start, shows the wall, hides
 * the smashed one and clears Activated, so Start must run before Reset.
 */
using UnityEngine;

public class WallICEController : MonoBehaviour 
{
	private GameManagerController theGameManagerController;
	public SOUNDMANAGER theSOUNDMANAGER;
	public Renderer smashedICE;
	public Material crackedICEMaterial;
	public Material originalICEMaterial;
	public Renderer myRenderer;
	public ParticleSystem  steam_PArticleSystem;
	public bool Activated;
	
	void Start () 
	{
		theGameManagerController = GameObject.Find("GAMEMANAGER").GetComponent<GameManagerController>();
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		
		myRenderer = GetComponent<Renderer>();
		originalICEMaterial = myRenderer.sharedMaterial;
		Activated = false;
	}
	
	public void Activate()
	{
		if(!Activated)
		{
			Activated= true;
			myRenderer.enabled = false;
			smashedICE.enabled = true;
			theSOUNDMANAGER.Play_ICEWall_Crunch_AudioSource();
		}
	}
	
	public void crackIce()
	{
		myRenderer.sharedMaterial = crackedICEMaterial;
	}
	

	public void Reset()
	{
		myRenderer.sharedMaterial = originalICEMaterial;
		myRenderer.enabled = true;
		smashedICE.enabled = false;
		Activated= false;
	}
}
