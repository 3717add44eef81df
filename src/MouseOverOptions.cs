/*
 * Options button that only swaps textures. It shows the on texture for hover, press and release,
 * and the off texture when the pointer leaves; releasing it triggers nothing else here.
 */
using UnityEngine;

public class MouseOverOptions : MonoBehaviour
{

	public Texture OptionsOffTex;
	public Texture OptionsOnTex;
	public Transform options;
	    public Camera maincam;

	// Use this for initialization
	void Start()
	{
	    renderer.material.mainTexture = OptionsOffTex;
	}

	void OnMouseEnter () 
	{

		renderer.material.mainTexture = OptionsOnTex;
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = OptionsOffTex;
	}
	
	void OnMouseDown () 
	{
		renderer.material.mainTexture = OptionsOnTex;
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = OptionsOnTex;

	}	
}
