/*
 * Previous-track arrow: it swaps textures and plays sounds on hover and press, and shows "Prev
 * track" while hovered. On release it loads the scene named MAIN_SCENE with Application.LoadLevel,
 * which replaces the current scene.
 */
using UnityEngine;

public class MouseOverArrowLeft : MonoBehaviour
{

	public Texture ArrowLeftOffTex;
	public Texture ArrowLeftOnTex;
	public Texture ArrowLeftClickTex;

	public AudioSource over;
	public AudioSource down;
    public Camera maincam;
    
		public TextMesh infoText;


	// Use this for initialization
	void Start()
	{
		renderer.material.mainTexture = ArrowLeftOffTex;
	
	}

	void OnMouseEnter () 
	{

		over.audio.Play();
		renderer.material.mainTexture = ArrowLeftOnTex;
		infoText.text = "Prev track";
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = ArrowLeftOffTex;
		infoText.text = null;
	}
	
	void OnMouseDown () 
	{
		down.audio.Play();
		renderer.material.mainTexture = ArrowLeftClickTex;
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = ArrowLeftOnTex;
		       Application.LoadLevel ("MAIN_SCENE");
	}	
}
