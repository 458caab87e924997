/*
 * Switches a brick wall between intact and cracked looks. Activate works once until Reset: it
 * swaps in the cracked mesh and shared material and plays the brick crunch sound. Reset restores
 * the start mesh and material and clears Activated. Start fills the mesh filter, renderer and
 * sound manager references, so Activate and Reset need Start to have run.
 */
using UnityEngine;

public class WallBarrierController : MonoBehaviour 
{
	private GameManagerController theGameManagerController;
	public SOUNDMANAGER theSOUNDMANAGER;
	public MeshFilter mesh;
	public Mesh start_mesh;
	public Mesh cracked_mesh;
	public Renderer mRenderer;
	public Material start_material;
	public Material cracked_material;
	public bool Activated;

	void Start () 
	{
		theGameManagerController = GameObject.Find("GAMEMANAGER").GetComponent<GameManagerController>();
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		
		
		mesh = GetComponent<MeshFilter>();
		mRenderer = GetComponent<Renderer>();
		
		if(!start_mesh || !start_material)
		{
			Debug.LogError("!start_mesh ||!start_material",this);
		}

	}
		
	public void Activate()
	{
		if(!Activated)
		{
			Activated= true;
			mesh.mesh = cracked_mesh;
			mRenderer.sharedMaterial = cracked_material;
			theSOUNDMANAGER.Play_BrickWall_Crunch_AudioSource();
		}
	}

	public void Reset()
	{
		mesh.mesh =null;
		mesh.mesh = start_mesh;
		mRenderer.sharedMaterial = start_material;
		Activated= false;
	}
}
