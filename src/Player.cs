using System;
using UnityEngine;

public class Player : MonoBehaviour
{
	
	private KeyCode[] allKeyValue;
	public KeyCode[] actualKeyValue;
	private float lastChange;
	
	public float numberKeyPressed;

	public float successForce = 70f;

    public float backwardForce = 3.5f;

    float timeChangeBetweenInputSwitch = 5f;
	
	void Start()
	{
		initiateArrays();
		updateActualKeyValue();
	}
	
	void Update()
	{
        // A constant backward push is applied every frame, so the player drifts back unless a
        // correct key is pressed.
        this.gameObject.rigidbody2D.AddForce (new Vector2(-backwardForce, 0));

        lastChange += Time.deltaTime;
		
		// Every key press counts, right or wrong. This count feeds the calorie and speed figures
		// at the end.
		if(Input.anyKeyDown)
		{
			numberKeyPressed ++;
		}
		
		if(inputMatchActualKeyValue())
		{
			audio.Play ();
            this.gameObject.rigidbody2D.AddForce (new Vector2(successForce, 0));
			// The keys change only on a correct press made more than 5 seconds after the last
			// change. If no correct key is pressed, the same set stays.
			if(lastChange > timeChangeBetweenInputSwitch)
			{
				updateActualKeyValue();
			}
        } 
        
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Restores the cursor that EndOfBagadaddyLevel.Start hides.
			Screen.showCursor = true;
			Application.LoadLevel("StartGame");
		}
	}
	
	private void updateActualKeyValue(){
		for(int i = 0; i < this.actualKeyValue.Length; i++)
		{
			// Five keys are drawn independently from the 30 candidates, so the same key can appear
			// more than once.
			this.actualKeyValue[i] = this.allKeyValue[UnityEngine.Random.Range(0, allKeyValue.Length)];
		}
		this.lastChange = 0;
		
	}
	
	private bool inputMatchActualKeyValue(){
		for(int i=0; i < this.actualKeyValue.Length; i++){
			if(Input.GetKeyDown(this.actualKeyValue[i])){
				return true;
			}
		}
		return false;
	}
	
	private void initiateArrays()
	{
		this.allKeyValue = new KeyCode[30];
		this.allKeyValue[0] = KeyCode.A;
		this.allKeyValue[1] = KeyCode.B;
		this.allKeyValue[2] = KeyCode.C;
		this.allKeyValue[3] = KeyCode.D;
		this.allKeyValue[4] = KeyCode.E;
		this.allKeyValue[5] = KeyCode.F;
		this.allKeyValue[6] = KeyCode.G;
		this.allKeyValue[7] = KeyCode.H;
		this.allKeyValue[8] = KeyCode.I;
		this.allKeyValue[9] = KeyCode.J;
		this.allKeyValue[10] = KeyCode.K;
		this.allKeyValue[11] = KeyCode.L;
		this.allKeyValue[12] = KeyCode.M;
		this.allKeyValue[13] = KeyCode.N;
		this.allKeyValue[14] = KeyCode.O;
		this.allKeyValue[15] = KeyCode.P;
		this.allKeyValue[16] = KeyCode.Q;
		this.allKeyValue[17] = KeyCode.R;
		this.allKeyValue[18] = KeyCode.S;
		this.allKeyValue[19] = KeyCode.T;
		this.allKeyValue[20] = KeyCode.U;
		this.allKeyValue[21] = KeyCode.V;
		this.allKeyValue[22] = KeyCode.W;
		this.allKeyValue[23] = KeyCode.X;
		this.allKeyValue[24] = KeyCode.Y;
		this.allKeyValue[25] = KeyCode.Z;
		this.allKeyValue[26] = KeyCode.F12;
		this.allKeyValue[27] = KeyCode.Keypad0;
		this.allKeyValue[28] = KeyCode.Greater;
		this.allKeyValue[29] = KeyCode.Home;
		// Five slots, each filled by updateActualKeyValue. Start must call initiateArrays first,
		// or updateActualKeyValue would find the arrays unset.
		this.actualKeyValue = new KeyCode[5];
	}
}
