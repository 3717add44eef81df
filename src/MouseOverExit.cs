/*
 * Exit button that shows its on texture while hovered or pressed. On release it calls
 * Application.Quit, which closes a built player but is ignored in the editor.
 */
using UnityEngine;

public class MouseOverExit : MonoBehaviour
{

	public Texture ExitOffTex;
	public Texture ExitOnTex;


	// Use this for initialization
	void Start()
	{
	    renderer.material.mainTexture = ExitOffTex;
	}

	void OnMouseEnter () 
	{


		renderer.material.mainTexture = ExitOnTex;
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = ExitOffTex;

	}
	
	void OnMouseDown () 
	{
 
		renderer.material.mainTexture = ExitOnTex;
	}

	void OnMouseUp () 
	{
	
		renderer.material.mainTexture = ExitOnTex;
		       Application.Quit ();
	}	
}
