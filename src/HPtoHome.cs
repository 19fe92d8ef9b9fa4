using UnityEngine;

public class HPtoHome : MonoBehaviour
{
	private string transitionRed = "After taking the red pill you are supposed to see the world as you are !";
	
	private string transitionBlue = "After taking the blue pill you are supposed to see the world as you are !";
	
	public GUISkin mySkin;
	
	private void OnGUI()
	{
		GUI.skin = mySkin;
		GUI.Box(new Rect(100, 50, Screen.width - 200, 250), string.Empty);
		// The score is the one that DialogMedic2's form set, kept across the scene load.
		if(DialogMedic2.score >=0)
			GUI.Label (new Rect(150,100, Screen.width - 300, 30), this.transitionRed);
		else
			GUI.Label (new Rect(150,100, Screen.width - 300, 30), this.transitionBlue);
		if(GUI.Button (new Rect(Screen.width -300,200, 50, 30), "Next"))
		{
			
			if(DialogMedic2.score>=0){
				Application.LoadLevel("Bagdady");
			}else{
				Application.LoadLevel("Pedobear");
			}
			// The level switch happens at the end of the frame, so this object is destroyed before
			// the new scene runs.
			Destroy(gameObject);
			
		}
	}
}
