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
		// Keeps the count the lap buttons chose; 10 only when none is stored.
		PlayerPrefs.SetFloat("Lap count",PlayerPrefs.GetFloat("Lap count",10));
		       Application.LoadLevel ("Keimola_with_AI");
	}	
}
