/*
 * Practice button with hover and press textures and no sound. On release it points the camera's
 * SmoothFollow2 at trackselect, so the view moves to track selection without a scene load.
 */
using UnityEngine;

public class MouseOverPractise : MonoBehaviour
{

	public Texture PractiseOnTex;
	public Texture PractiseOffTex;
	public Texture PractiseClickTex;
	public Transform trackselect;    
	    public Camera maincam;

	// Use this for initialization
	void Start()
	{
		renderer.material.mainTexture = PractiseOffTex;
	}

	void OnMouseEnter () 
	{

		renderer.material.mainTexture = PractiseOnTex;
       
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = PractiseOffTex;
     
	}
	
	void OnMouseDown () 
	{

		renderer.material.mainTexture = PractiseClickTex;
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = PractiseOnTex;
		       maincam.GetComponent<SmoothFollow2>().target = trackselect;
	}	
}
