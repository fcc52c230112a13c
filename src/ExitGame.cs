/*
 * Shows a pause overlay with quit and resume buttons while the shared isPause flag is set. isPause
 * is set by clicking this object, or by pressing select or Return while this object is selected.
 * Each frame, Update sets selected from whether an external selector object sits at mypos, and
 * freezes game time while paused. Joystick or Down-arrow input moves a highlight between the quit
 * and resume rows, and mouse movement clears it. The CanGo latch limits each press to one step.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
	
	public Font f;
	public Texture Bselect;
	public Texture ResumeGame;
	public Texture EndGame;
	

	bool show;
	bool Yesbutton, Nobutton, neutral;
	/// <summary>
	/// GUI depth for the overlay; lower depths draw on top, so -1500 places it above OnGUI drawing
	/// at higher depths.
	/// </summary>
	public int DDepth = -1500;

	/// <summary>
	/// Position the selector must occupy for this object to count as selected; Unity's Vector3
	/// equality tolerates tiny float differences.
	/// </summary>
	public Vector3 mypos = new Vector3(0,0,0);


	public GameObject selector;
	public bool selected;
	/// <summary>
	/// Static, so every instance and any other script share one pause state.
	/// </summary>
	public static bool isPause = false;

	/// <summary>
	/// Latch that lets one held Down input advance the highlight only once until released.
	/// </summary>
	public bool CanGo;
	
	void Start()
    {
		selected = false;
		show = false;
		Yesbutton = false;
		Nobutton = false;
		neutral = true;
		CanGo = true;

	}

	void OnMouseOver()
    {
		
		selected = true;
	}

	void OnMouseExit()
    {
		selected = false;
	}

	void OnMouseDown()
    {
		isPause = true;
	}

	void OnGUI()
    {
		// Scales GUI drawing so the rectangles below are laid out in the virtual vW by vH space
		// and stretched to the real screen.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW
			, Screen.height / GlobalCont.control.vH, 1.0f));
		
		GUI.depth = DDepth;
		GUI.color = new Color(0f, 0.6f, 1f, 1f);
		GUI.skin.font = f;

		if (isPause == true)
        {
			
			GUI.Box(new Rect(0, 0, 550, GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(100, 0, 400, GlobalCont.control.vH), string.Empty);
			
			GUI.Box(new Rect(0, 0, GlobalCont.control.vH, 100), string.Empty);

			GUI.Box(new Rect(0, 0, GlobalCont.control.vH, GlobalCont.control.vH), string.Empty);
			GUI.DrawTexture(new Rect(250, 250, 100, 100), EndGame);
			GUI.DrawTexture(new Rect(250, 400, 100, 100), ResumeGame);



			// The buttons have empty labels; the textures drawn above give the visuals, and these
			// invisible buttons over them catch clicks, quit on the upper row and resume on the
			// lower.
			if (GUI.Button(new Rect(165, 250, 275, 100),""))
			{
				
				Application.Quit();

			}

			if (GUI.Button(new Rect(165,400,275,100),""))
			{
				
				isPause = false;
			}


			// Reset the tint so the highlight frame is drawn untinted, unlike the blue panels.
			GUI.color = Color.white;
			if (show)
			{
				// Yesbutton marks the quit row at y 250 and Nobutton the resume row at y 400.
				if (Yesbutton)
				{
					GUI.DrawTexture(new Rect(165, 245, 275, 110), Bselect);
				}
				else if (Nobutton)
				{
					GUI.DrawTexture(new Rect(165, 395, 275, 110), Bselect);
				}
			}

		}
		
	}

	void Update()
    {
		float joyX = Input.GetAxis("LeftJoyX");
		float joyY = Input.GetAxis("LeftJoyY");

		float mouseX = Input.GetAxis("Mouse X");
		float mouseY = Input.GetAxis("Mouse Y");

		// Rewritten every frame from isPause, so any code that clears the flag also restores
		// normal time.
		if (isPause == true)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
		}

		if(selected)
        {
			transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
		}

		if (selected == false)
		{
			transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

		if (selected && isPause == false)
		{
			if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
			{
				isPause = true;
				neutral = true;
				Yesbutton = false;
				Nobutton = false;
			}
		}
		// Recomputed every frame, so the selector's position overrides the value set by mouse
		// hover.
		if(selector.transform.position == mypos)
        {
			selected = true;
        }
		else
        {
			selected = false;
        }

		// Any mouse movement hides the highlight and resets it to neutral, so the mouse and the
		// stick don't both drive the selection.
		if (mouseX < 0f || mouseY < 0f || mouseX > 0f || mouseY > 0f)
		{
			show = false;
			neutral = true;
			Yesbutton = false;
			Nobutton = false;
			
		}
		else
		{
			if (joyX < 0f || joyY < 0f || joyX > 0f || joyY > 0f || Input.GetKeyDown(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.DownArrow))
			{
				show = true;
				
			}

			//Default button
			if (CanGo == true)
			{
				// Each step cycles neutral to quit, quit to resume, and resume back to quit; Up
				// input only shows the highlight.
				if (joyY < 0f||Input.GetKeyDown(KeyCode.DownArrow))
				{
					if (neutral == true)
					{
						Yesbutton = true;
						neutral = false;
						CanGo = false;
					}
					else
					if (Yesbutton == true)
					{
						Nobutton = true;
						Yesbutton = false;
						CanGo = false;
					}
					else
					if (Nobutton == true)
					{
						Yesbutton = true;
						Nobutton = false;
						CanGo = false;
					}
				}
				
			}

			// Re-arms the latch once the stick is not pushed down or an arrow key is released.
			if (joyY >= 0f || Input.GetKeyUp(KeyCode.UpArrow)|| Input.GetKeyUp(KeyCode.DownArrow))
			{
				CanGo = true;
			}
		}

		//Buttons function
		if (isPause)
		{
			// Confirms the highlighted row; while neutral, pressing does nothing.
			if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
			{
				if (Yesbutton == true)
				{
					neutral = false;
					Yesbutton = true;
					Nobutton = false;

					Application.Quit();
				}
				else
				if (Nobutton == true)
				{
					isPause = false;

					neutral = true;
					Yesbutton = false;
					Nobutton = false;
				}
				
			}
		}

	}
}
