/*
 * Next-track arrow with the same behaviour as the left arrow. It shows "Next track" while hovered,
 * and on release it reloads MAIN_SCENE.
 */
using UnityEngine;

public class MouseOverArrowRight : MonoBehaviour
{

	public Texture ArrowRightOffTex;
	public Texture ArrowRightOnTex;
	public Texture ArrowRightClickTex;

	public AudioSource over;
	public AudioSource down;
    public Camera maincam;

		public TextMesh infoText;


	// Use this for initialization
	void Start()
	{
	    // Pitch is set once at start, so the hover sound plays three times faster and higher; a
	    // pitch of 1 leaves the press sound unchanged.
	    over.audio.pitch = 3;
	    down.audio.pitch = 1;
		renderer.material.mainTexture = ArrowRightOffTex;
	}

	void OnMouseEnter () 
	{

		over.audio.Play();
		renderer.material.mainTexture = ArrowRightOnTex;
		infoText.text = "Next track";
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = ArrowRightOffTex;
		infoText.text = null;
	}
	
	void OnMouseDown () 
	{
		down.audio.Play();
		renderer.material.mainTexture = ArrowRightClickTex;
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = ArrowRightOnTex;
		       Application.LoadLevel ("MAIN_SCENE");

	}	
}
