/*
 * Draws one texture centered on screen at its native pixel size on every GUI pass.
 */
using UnityEngine;

public class ShowSplash : MonoBehaviour {
	
	public Texture imageToDisplay;	
	// Use this for initialization
	public void Start ()
	{
	}	
	
	public void OnGUI()
	{	
		GUI.DrawTexture(new Rect( Screen.width/2 - imageToDisplay.width/2, 
									 Screen.height/2 - imageToDisplay.height/2
									,imageToDisplay.width, 
						         	 imageToDisplay.height),
      	imageToDisplay);
	}
}
