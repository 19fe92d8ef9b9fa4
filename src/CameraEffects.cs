using System;
using UnityEngine;

public class CameraEffects : MonoBehaviour
{

	private Vector3 originPosition;
	private Quaternion originRotation;

	public float shake_Intensity ;
	public KeyCode shakeActivator; 
	private KeyCode[] allKeyValue;

    private void Update()
    {
		if(Input.GetKeyDown(shakeActivator))
		{
			// Each correct press strengthens the shake by 0.002, so it takes 100 presses to reach
			// the 0.2 cap.
			shake_Intensity +=0.002f;
			shake_Intensity = Mathf.Min(0.2f, shake_Intensity);
			audio.Play();
			updateActualKeyValue();

		}
		// While no key is set, a new random key is drawn every frame until one sticks.
		if(shakeActivator==KeyCode.None){
			updateActualKeyValue();
		}
		// The origin is re-read from the parent every frame, so the jitter is applied around the
		// parent's current pose and does not build up.
		updateOrigin();				
		transform.position = originPosition + UnityEngine.Random.insideUnitSphere * shake_Intensity;
		// Each rotation component is offset by at most a tenth of the current intensity.
		transform.rotation = new Quaternion(
			originRotation.x + UnityEngine.Random.Range(-shake_Intensity, shake_Intensity) * .1f,
			originRotation.y + UnityEngine.Random.Range(-shake_Intensity, shake_Intensity) * .1f,
			originRotation.z + UnityEngine.Random.Range(-shake_Intensity, shake_Intensity) * .1f,
			originRotation.w + UnityEngine.Random.Range(-shake_Intensity, shake_Intensity) * .1f);
}
	
	private void updateOrigin(){
		originPosition = transform.parent.position;
		originPosition.y += 2;
		// Depth is pinned at -10 whatever the parent's z is.
		originPosition.z = -10;
		originRotation = transform.parent.rotation;
	}

	private void updateActualKeyValue(){
		
		// Random.Range with int bounds excludes the upper bound, so any index from 0 to 24 can be
		// drawn (A to Y).
		shakeActivator = allKeyValue[UnityEngine.Random.Range(0, allKeyValue.Length)];
		
	}
    private void Start()
    {
		allKeyValue = new KeyCode[25];
		allKeyValue[0] = KeyCode.A;
		allKeyValue[1] = KeyCode.B;
		allKeyValue[2] = KeyCode.C;
		allKeyValue[3] = KeyCode.D;
		allKeyValue[4] = KeyCode.E;
		allKeyValue[5] = KeyCode.F;
		allKeyValue[6] = KeyCode.G;
		allKeyValue[7] = KeyCode.H;
		allKeyValue[8] = KeyCode.I;
		allKeyValue[9] = KeyCode.J;
		allKeyValue[10] = KeyCode.K;
		allKeyValue[11] = KeyCode.L;
		allKeyValue[12] = KeyCode.M;
		allKeyValue[13] = KeyCode.N;
		allKeyValue[14] = KeyCode.O;
		allKeyValue[15] = KeyCode.P;
		allKeyValue[16] = KeyCode.Q;
		allKeyValue[17] = KeyCode.R;
		allKeyValue[18] = KeyCode.S;
		allKeyValue[19] = KeyCode.T;
		allKeyValue[20] = KeyCode.U;
		allKeyValue[21] = KeyCode.V;
		allKeyValue[22] = KeyCode.W;
		allKeyValue[23] = KeyCode.X;
		allKeyValue[24] = KeyCode.Y;
		// Pick the first key here so a press can register from the first frame.
		updateActualKeyValue();
    }


}
