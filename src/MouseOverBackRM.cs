/*
 * Back button with no sound or hint text. Its textures follow hover and press, and on release the
 * camera's SmoothFollow2 target becomes mainmenu, which moves the view back in the same scene.
 */
using UnityEngine;

public class MouseOverBackRM : MonoBehaviour
{

	public Texture BackOffTex;
	public Texture BackOnTex;
	public Texture BackClickTex;
	 public Transform mainmenu;

    public Camera maincam;
	// Use this for initialization
	void Start()
	{
	    renderer.material.mainTexture = BackOffTex;
	}

	void OnMouseEnter () 
	{


		renderer.material.mainTexture = BackOnTex;
  
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = BackOffTex;
	
	}
	
	void OnMouseDown () 
	{

		renderer.material.mainTexture = BackClickTex;
 
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = BackOnTex;
		     maincam.GetComponent<SmoothFollow2>().target = mainmenu;
	}	
	
}
