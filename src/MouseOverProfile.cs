/*
 * Profile button that plays a sound and swaps textures on hover and press. On release it sets the
 * camera's SmoothFollow2 target to the profile transform, so the camera glides to that part of the
 * menu.
 */
using UnityEngine;

public class MouseOverProfile : MonoBehaviour
{

	public Texture ProfileOffTex;
	public Texture ProfileOnTex;
	public Texture ProfileClickTex;

	public AudioSource over;
	public AudioSource down;
	 public Transform profile;
	    public Camera maincam;
	    
	// Use this for initialization
	void Start()
	{
	    renderer.material.mainTexture = ProfileOffTex;
	}

	void OnMouseEnter () 
	{


		over.audio.Play();
		renderer.material.mainTexture = ProfileOnTex;
     
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = ProfileOffTex;
  
	}
	
	void OnMouseDown () 
	{
		down.audio.Play();
		renderer.material.mainTexture = ProfileClickTex;

	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = ProfileOnTex;
		maincam.GetComponent<SmoothFollow2>().target = profile;
	}	
}
