using System.IO;
using UnityEngine;

public class EndOfBagadaddyLevel : MonoBehaviour
{
	private bool isSceneFinished;
	
	public GUISkin mySkin;
	
	public Player player;
	
	private string path = "Assets/Ressources/Screenshot";
	
	private float timeNeeded;
	
	private float numberKeyPressed;
	
	private Texture2D photo;
	private int indice;
	private int indiceMax;
	private float timeStart;
	
	/// <summary>
	/// The flag makes the results capture happen only on the first contact.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (!this.isSceneFinished)
		{
			this.isSceneFinished = true;
			Screen.showCursor = true;
			this.timeNeeded = Time.time - timeStart;
			// The displayed count is the raw key count times 1.42. For example, 500 presses give
			// 710, shown as 0.71 kcal, and 710 / 20 s is shown as 35.5 key/s.
			this.numberKeyPressed = this.player.numberKeyPressed*1.42f;
			// A time scale of zero freezes physics and the player's forces while the results are
			// on screen. Both buttons below set it back to 1 before loading, because the value
			// carries across scene loads.
			Time.timeScale = 0;
		}
	}

	// Use this for initialization
	private void Start()
	{
		Screen.showCursor = false;
		photo = new Texture2D(640, 480);
		this.timeStart = Time.time;
		// Each run gets a new game id, and that id names the screenshot subfolder read back on the
		// results screen.
		PlayerPrefs.SetInt("idPartie", PlayerPrefs.GetInt("idPartie") + 1);
	}
	
	private void OnGUI()
	{
		GUI.skin = this.mySkin;
		if (this.isSceneFinished)
		{
			// The webcam is stopped on every results frame, not just once.
			Webcam.webcam.Stop();
			GUI.skin.label.normal.textColor = Color.black;
			// The folder is listed on every GUI call. The number of files found limits how far
			// Next can step.
			FileInfo[] photoFiles = new DirectoryInfo(this.path + "/" + PlayerPrefs.GetInt("idPartie")).GetFiles();
			indiceMax = photoFiles.Length;
			GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), "You won !");
			GUI.skin.label.fontSize = 16;
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 13, 500f, Screen.height / 10), "You burned " + this.numberKeyPressed / 1000f + " kcal");
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 13 * 2, 500f, Screen.height / 10), "You typed " + this.numberKeyPressed / this.timeNeeded + " key/s");
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 13 * 3, 500f, Screen.height / 10), "You needed " + this.timeNeeded + " s");
			GUI.skin.button.fontSize = 10;
			
			
			if (GUI.Button(new Rect(Screen.width / 4 - Screen.width / 16, Screen.height * 9 / 10, Screen.width / 8, Screen.height / 20), "Retry"))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 2 / 4 - Screen.width / 16, Screen.height * 9 / 10, Screen.width / 8, Screen.height / 20), "Menu"))
			{
				Time.timeScale = 1f;
				Application.LoadLevel("StartGame");
			}
			if (GUI.Button(new Rect(Screen.width * 3 / 4 - Screen.width / 16, Screen.height * 9 / 10, Screen.width / 8, Screen.height / 20), "Exit"))
			{
				Application.Quit();
			}
			
			// Photos are looked up by index as "<n>.png". If the current index has no file, no
			// photo or navigation button is drawn.
			if (File.Exists(this.path + "/" + PlayerPrefs.GetInt("idPartie") + "/" + this.indice + ".png"))
			{
				Debug.Log(this.path + "/" + PlayerPrefs.GetInt("idPartie") + "/" + this.indice + ".png");
				FileStream afile = new FileStream(this.path + "/" + PlayerPrefs.GetInt("idPartie") + "/" + this.indice + ".png", FileMode.Open, FileAccess.Read);
				byte[] bytes = new byte[afile.Length];
				afile.Read(bytes, 0, (int)afile.Length);
				afile.Close();
				this.photo.LoadImage(bytes);
				GUI.Label(new Rect(Screen.width / 3, Screen.height * 3 / 10, Screen.width, Screen.height / 7 * 4), this.photo);
				// Previous and Next keep the index between 0 and the file count minus 1.
				if (this.indice > 0 && GUI.Button(new Rect(0f, Screen.height / 2, 100f, 30f), "Previous"))
				{
					this.indice--;
				}
				if (this.indice < this.indiceMax - 1 && GUI.Button(new Rect(Screen.width - 100, Screen.height / 2, 100f, 30f), "Next"))
				{
					this.indice++;
				}
			}
		}
		else
		{
			GUI.skin.label.fontSize = 14;
			GUI.skin.label.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height - 50, Screen.width, Screen.height / 10), "Find the correct input to move forward");
		}
	}
}
