using UnityEngine;

public class MouseOverRace : MonoBehaviour
{

	public Texture PlayOffTex;
	public Texture PlayOnTex;
	public Transform playerselect;
    public Camera maincam;

	// Use this for initialization
	void Start()
	{
	    // Resets laps to 1 at scene start, so the lap buttons begin from 1.
	    PlayerPrefs.SetFloat("Lap count",1);
	    renderer.material.mainTexture = PlayOffTex;
	}

	void OnMouseEnter () 
	{

		renderer.material.mainTexture = PlayOnTex;
	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = PlayOffTex;
	}
	
	void OnMouseDown () 
	{
		renderer.material.mainTexture = PlayOnTex;
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = PlayOnTex;
		// Written before LoadLevel, replacing whatever the lap buttons chose with 10.
		PlayerPrefs.SetFloat("Lap count",10);
		       Application.LoadLevel ("Keimola_with_AI");
	}	
}
