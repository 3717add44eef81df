/*
 * Back button that swaps textures, plays sounds and shows "Back to Main" while hovered. On release
 * it does not change scene; it retargets the camera's SmoothFollow2 at mainmenu, and the camera
 * then glides there over the following frames.
 */
using UnityEngine;

public class MouseOverBackMP : MonoBehaviour
{

	public Texture BackOffTex;
	public Texture BackOnTex;
	public Texture BackClickTex;

	public AudioSource over;
	public AudioSource down;
	 public Transform mainmenu;

		public TextMesh infoText;
    public Camera maincam;
	
	// Use this for initialization
	void Start()
	{
	    renderer.material.mainTexture = BackOffTex;
	}

	void OnMouseEnter () 
	{


		over.audio.Play();
		renderer.material.mainTexture = BackOnTex;
		infoText.text = "Back to Main";
  
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = BackOffTex;
		infoText.text = null;
	
	}
	
	void OnMouseDown () 
	{
		down.audio.Play();
		renderer.material.mainTexture = BackClickTex;
 
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = BackOnTex;
		     maincam.GetComponent<SmoothFollow2>().target = mainmenu;
	}	
	
}
