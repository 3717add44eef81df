/*
 * Practice start button. Its Start overwrites "Lap count" with 5 whenever the component starts,
 * replacing any earlier choice. On release it loads the LITTLE_RAMP scene, and it swaps textures
 * on hover and press.
 */
using UnityEngine;

public class MouseOverPractisePlay : MonoBehaviour
{

	public Texture PractiseOnTex;
	public Texture PractiseOffTex;
	public Texture PractiseClickTex;
	public Transform trackselect;    
	    public Camera maincam;

	// Use this for initialization
	void Start()
	{
	    PlayerPrefs.SetFloat("Lap count",5);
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
		       Application.LoadLevel ("LITTLE_RAMP");
	}	
}
