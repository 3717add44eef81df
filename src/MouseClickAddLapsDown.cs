using UnityEngine;

/// <summary>
/// Lap-count minus button. The count lives in the "Lap count" preference, which the plus button
/// also writes.
/// </summary>
public class MouseClickAddLapsDown : MonoBehaviour
{

	public Texture LapDownOnTex;
	public Texture LapDownOffTex;
	public Texture LapDownClickTex;
   public AudioSource over;
	public AudioSource down;
	public TextMesh lapnumber;

	public float lapcount = 1;


	// Use this for initialization
	void Start()
	{
		lapcount = PlayerPrefs.GetFloat ("Lap count", lapcount);
		lapnumber.text = lapcount.ToString ();

	}

	void OnMouseEnter () 
	{

		over.audio.Play();
		renderer.material.mainTexture = LapDownOnTex;

	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = LapDownOffTex;
	
	}
	
	void OnMouseDown () 
	{
		down.audio.Play();
		renderer.material.mainTexture = LapDownClickTex;

	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = LapDownOnTex;
		// Keeps the count at 1 or above.
		if (lapcount > 1)
		{
		lapcount -=1;
		lapnumber.text = lapcount.ToString ();
		      PlayerPrefs.SetFloat("Lap count",lapcount);
		}

	}	
	
	// Update is called once per frame
	void Update ()
	{
	// Re-read every frame to pick up presses on the plus button. A missing key keeps the field.
	lapcount = PlayerPrefs.GetFloat ("Lap count", lapcount);
	}

}
