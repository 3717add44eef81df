/*
 * Menu button that swaps its texture and plays a sound on hover and on press, and shows a hint in
 * infoText while hovered. On release it stores a player count of 1 under "Player count" and points
 * the camera's SmoothFollow2 at the track-select transform.
 */
using UnityEngine;

public class MouseOver1Player : MonoBehaviour
{

	public Texture PlayOffTex;
	public Texture PlayOnTex;
	public Texture PlayClickTex;
	public Transform trackselect;

	public AudioSource over;
	public AudioSource down;
    public Camera maincam;

	public TextMesh infoText;
	

	// Use this for initialization
	void Start()
	{
	    renderer.material.mainTexture = PlayOffTex;
	}

	void OnMouseEnter () 
	{

				over.audio.Play();
		renderer.material.mainTexture = PlayOnTex;
		infoText.text = "Play with 1 player";

	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = PlayOffTex;
		infoText.text = null;
	}
	
	void OnMouseDown () 
	{
		down.audio.Play();
		renderer.material.mainTexture = PlayClickTex;
 
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = PlayOnTex;
		PlayerPrefs.SetFloat("Player count",1);
		maincam.GetComponent<SmoothFollow2>().target = trackselect;
	}	
	
}
