using System.IO;
using UnityEngine;

public class Webcam : MonoBehaviour
{
	public static WebCamTexture webcam;
	
	public float timeBetweenPhotos = 0.5f;
	
	private string path = "Assets/Ressources/Screenshot";
	
	private int photoNumber;
	
	private float nextPhoto;
	
	private void Start()
	{
		webcam = new WebCamTexture();
		webcam.Play();
	}
	
	/// <summary>
	/// The first photo is taken on the first Update, once EndOfBagadaddyLevel.Start has given the
	/// game its id, then one every timeBetweenPhotos seconds until the results screen stops the webcam.
	/// </summary>
	private void Update()
	{
		if(webcam.isPlaying && Time.time >= this.nextPhoto)
		{
			string folder = this.path + "/" + PlayerPrefs.GetInt("idPartie");
			Directory.CreateDirectory(folder);
			Texture2D photo = new Texture2D(webcam.width, webcam.height);
			photo.SetPixels(webcam.GetPixels());
			File.WriteAllBytes(folder + "/" + this.photoNumber + ".png", photo.EncodeToPNG());
			this.photoNumber++;
			this.nextPhoto = Time.time + this.timeBetweenPhotos;
		}
	}
}
