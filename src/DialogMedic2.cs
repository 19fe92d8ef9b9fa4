using UnityEngine;

public class DialogMedic2 : MonoBehaviour
{
	private string interlude = "As you arrive to the hospital, you are transfered in psychologic departement!";
	private string doc1 = "According to your symptom, I found your desease. But it exist two treatments.";
	private string doc2 = "If you are diagnosed \"bipolar rapist/murderer\" you will get the red pill,";
	private string doc3 = "else if you are diagnosed \"Pedobear\" you will get de blue pill.";
	private string doc4 = "To know in which case you are, you will have to fill this form.";
	
	private string garbage = "Answer";
	
	private string transitionRed = "After taking the red pill you are supposed to see the world as you are !";
	
	private string transitionBlue = "After taking the blue pill you are supposed to see the world as you are !";
	
	private int page =0;
	
	public GUISkin mySkin;
	
	private float timer = 0;
	public Texture2D redPill;
	public Texture2D bluePill;
	public Texture2D morpheus;
	
	private int questionNumber = 0;
	
	public Texture2D test1;
	public Texture2D  test2;
	public Texture2D  test3;
	public Texture2D  test4;
	
	public GUISkin matrixSkin;
	
	/// <summary>
	/// Static, so the score survives scene loads. Questions 2 to 6 each add 1 (B) or subtract 1
	/// (A). After all five the score is odd, between -5 and 5, and never zero, so the "&gt;= 0"
	/// tests below mean "more B than A".
	/// </summary>
	public static int score = 0;
	
	private void OnGUI()
	{
		// This is accumulated once a frame, on the repaint pass, and drives the staged reveal of page 1.
		if(Event.current.type == EventType.Repaint)
			timer += Time.deltaTime;
		
		GUI.skin = mySkin;
		GUI.skin.label.normal.textColor = Color.black;
		GUI.Box(new Rect(150,Screen.height - 220, Screen.width - 300, Screen.height),string.Empty);
		GUI.Label(new Rect(Screen.width / 2 - 100, 50, Screen.width /2, Screen.height/2), this.morpheus);

		
		switch(this.page)
		{
		case 0:
			GUI.Label (new Rect(200,Screen.height - 200, Screen.width - 300, 30), this.interlude);
			if(GUI.Button (new Rect(Screen.width - 250,Screen.height - 50, 50, 30), "Next"))
			{
				this.page++;
				// Resetting here makes the 5, 10 and 15 thresholds on page 1 count from when the
				// page opens.
				timer = 0;
			}
			break;
		case 1:
			GUI.Label (new Rect(200,Screen.height - 200, Screen.width - 300, 50), this.doc1);
			// The diagnosis lines and pill images appear one after another. Next is offered only
			// once the last line is visible.
			if(timer > 5)
			{
				GUI.Label (new Rect(200,Screen.height - 150, Screen.width - 300, 30), this.doc2);
				GUI.Label(new Rect(Screen.width/5, Screen.height - 330, Screen.width/5, Screen.height/10), redPill);
			}
			
			if(timer > 10)
			{
				GUI.Label (new Rect(200,Screen.height - 100, Screen.width - 300, 30), this.doc3);
				GUI.Label (new Rect( Screen.width*3/5, Screen.height - 330, Screen.width/5, Screen.height/10), this.bluePill);
			}
			
			if(timer > 15)
			{
				GUI.Label (new Rect(200,Screen.height - 50, Screen.width - 300, 30), this.doc4);
				if(GUI.Button (new Rect(Screen.width - 250,Screen.height - 50, 50, 30), "Next"))
				{
					this.page ++;
				}
			}
			break;
		default:
			OnGUIQuestion();
			break;
		}
	}
	
	private void OnGUIQuestion()
	{
		mySkin.label.normal.textColor = Color.black;
		
		// A skin named "matrick" is left in place. Any other skin is replaced with the default
		// one.
		if(GUI.skin.name != "matrick")
		{
			GUI.skin = mySkin;
		}
		
		// Questions 0 to 6 sit inside the form box. The transition screen draws its own box.
		if(this.questionNumber < 7){
			GUI.Box(new Rect(Screen.width / 4, Screen.height / 5, Screen.width / 2, 4*(Screen.height / 5)), "Form");
		}
		
		switch(this.questionNumber)
		{
		case 0:
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 50, Screen.width / 2, 4*(Screen.height / 5)), "What is your name ");
			// The name and age answers are only kept in this field. They never affect the score.
			garbage = GUI.TextField (new Rect(Screen.width / 4 + 20, Screen.height / 5 +90, Screen.width / 2 - 50, 30), garbage);
			createButton(Screen.height / 5 + 150);
			break;
			
		case 1:
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 50, Screen.width / 2, 4*(Screen.height / 5)), "What is your age ");
			garbage = GUI.TextField (new Rect(Screen.width / 4 + 20, Screen.height / 5 +90, Screen.width / 2 - 50, 30), garbage);
			createButton(Screen.height / 5 + 150);
			break;
			
		case 2:
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 50, Screen.width / 2, 4*(Screen.height / 5)), "What do you see ?");
			GUI.Label (new Rect(Screen.width / 2 - 125, Screen.height / 5 + 90, Screen.width / 2, 4*(Screen.height / 5)), this.test1);
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 360, Screen.width / 2, 4*(Screen.height / 5)), "A.\t\tIt's a vagina !");
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 400, Screen.width / 2, 4*(Screen.height / 5)), "B.\t\tIt's a nuclear bomb !");
			createButton(Screen.height / 5 + 450);
			break;
			
		case 3:
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 50, Screen.width / 2, 4*(Screen.height / 5)), "What do you see ?");
			GUI.Label (new Rect(Screen.width / 2 - 125, Screen.height / 5 + 90, Screen.width / 2, 4*(Screen.height / 5)), this.test2);
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 360, Screen.width / 2, 4*(Screen.height / 5)), "A.\t\tSherlock High fiving himself !");
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 400, Screen.width / 2, 4*(Screen.height / 5)), "B.\t\tHorseman of the Apocalypse !");
			createButton(Screen.height / 5 + 450);
			break;
		
		case 4:
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 50, Screen.width / 2, 4*(Screen.height / 5)), "What do you see ?");
			GUI.Label (new Rect(Screen.width / 2 - 125, Screen.height / 5 + 90, Screen.width / 2, 4*(Screen.height / 5)), this.test3);
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 360, Screen.width / 2, 4*(Screen.height / 5)), "A.\t\tA beautiful panda !");
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 400, Screen.width / 2, 4*(Screen.height / 5)), "B.\t\tA Rorschach Test !");
			createButton(Screen.height / 5 + 450);
			break;
		
		case 5:
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 50, Screen.width / 2, 4*(Screen.height / 5)), "What does the Fox says ?");
			GUI.Label (new Rect(Screen.width / 4 + 120, Screen.height / 5 + 120, Screen.width / 2, 4*(Screen.height / 5)), "A.\t\tRing ding! !");
			GUI.Label (new Rect(Screen.width / 4 + 320, Screen.height / 5 + 120, Screen.width / 2, 4*(Screen.height / 5)), "B.\t\tKya kya!");
			createButton(Screen.height / 5 + 200);
			break;	
			
		case 6:
			// Only the last question uses the alternate skin. The default branch switches back.
			GUI.skin = this.matrixSkin;
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 50, Screen.width / 2, 4*(Screen.height / 5)), "What are you doing here ?");
			GUI.Label (new Rect(Screen.width / 2 - 125, Screen.height / 5 + 90, Screen.width / 2, 4*(Screen.height / 5)), this.test4);
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 360, Screen.width / 2, 4*(Screen.height / 5)), "A.\t\tA beautiful panda !");
			GUI.Label (new Rect(Screen.width / 4 + 20, Screen.height / 5 + 400, Screen.width / 2, 4*(Screen.height / 5)), "B.\t\tA Rorschach Test !");
			createButton(Screen.height / 5 + 450);
			break;
			
		default:
			GUI.skin = mySkin;
			
			GUI.Box(new Rect(100, Screen.height - 250, Screen.width - 200, 250), string.Empty);
			// The text and the next scene share the same test, so a red transition always leads to
			// "Bagdady" and a blue one to "Pedobear".
			if(score >=0)
				GUI.Label (new Rect(150,Screen.height - 200, Screen.width - 300, 30), this.transitionRed);
			else
				GUI.Label (new Rect(150,Screen.height - 200, Screen.width - 300, 30), this.transitionBlue);
			if(GUI.Button (new Rect(Screen.width -300,Screen.height - 100, 50, 30), "Next"))
			{
				if(score >=0)
					Application.LoadLevel("Bagdady");
				else
					Application.LoadLevel("Pedobear");
			}
			break;
		}		
	}
	
	private void createButton(float posY){
		// The first two questions are free-text and advance through Validate. Validate puts the
		// "Answer" placeholder back for the next question.
		if(this.questionNumber < 2){
			if(GUI.Button(new Rect(3*Screen.width/4 -110 , posY, 100, 30), "Validate")){
				if(garbage != null)
				{
					this.questionNumber++;
					this.garbage = "Answer";
				}
			}
		}else{
			if(GUI.Button(new Rect(Screen.width/4 + 100 , posY, 100, 30), "A")){
				score--;
				this.questionNumber++;
			}
			else if(GUI.Button(new Rect(Screen.width/4 + 300 , posY, 100, 30), "B")){
				score++;
				this.questionNumber++;
			}
		}
	}
	
}
