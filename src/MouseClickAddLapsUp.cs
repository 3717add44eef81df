using UnityEngine;

/// <summary>
/// Lap-count plus button. It stores the new count in "Lap count" and sets no upper limit.
/// </summary>
public class MouseClickAddLapsUp : MonoBehaviour
{

	public Texture LapUpOnTex;
	public Texture LapUpOffTex;
	public Texture LapUpClickTex;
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
		renderer.material.mainTexture = LapUpOnTex;

	}

	void OnMouseExit () 
	{
		renderer.material.mainTexture = LapUpOffTex;
	
	}
	
	void OnMouseDown () 
	{
		down.audio.Play();
		renderer.material.mainTexture = LapUpClickTex;
	}

	void OnMouseUp () 
	{

		renderer.material.mainTexture = LapUpOnTex;
		lapcount +=1;
		lapnumber.text = lapcount.ToString ();
	    PlayerPrefs.SetFloat("Lap count",lapcount);
	

	}	
	
	// Update is called once per frame
	void Update ()
	{
	// Re-read every frame, so the field follows changes made by the minus button or other scripts.
	// A missing key keeps the field.
	lapcount = PlayerPrefs.GetFloat ("Lap count", lapcount);
	}

}
