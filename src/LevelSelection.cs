/*
 * Draws a level-select screen with Unity's immediate-mode GUI on a fixed 1024x768 canvas that is
 * stretched to the real screen. Each frame, OnGUI reads the PlayerPrefs keys
 * "Level_<mission>_<slot>" for Main_Menu.missionNumber to decide whether slots 2–8 get an active
 * button or a locked one; slot 1 is always active. Clicking an active slot stores its number under
 * "SelectLevel", shows bg_Loading and disables this component. Clicking a locked slot starts a
 * coroutine that shows a "Clear Previous Levels!" label for half a second, and the back button
 * loads a scene picked by mission number.
 */
using UnityEngine;
using System.Collections;
using System;

//This main functionality of this script is to unlock levels as per the current 
//level that the player has reached

[System.Serializable]
public class LevelSelection : MonoBehaviour {

	/// <summary>
	/// Reference resolution that every Rect in OnGUI is written against; it is set in the
	/// constructor.
	/// </summary>
	float originalWidth;
	float originalHeight;
	/// <summary>
	/// Rebuilt at the start of every OnGUI call, so resizing the screen takes effect on the next
	/// frame.
	/// </summary>
	Vector3 scale;
	Sound sound;

	public Texture bgTexture;
	public Texture selectTexture;
	public GUIStyle backButton;

	/// <summary>
	/// Styles for the active buttons, one per slot; locked slots all share lockLevel.
	/// </summary>
	public GUIStyle unlockLevel1;
	public GUIStyle unlockLevel2;
	public GUIStyle unlockLevel3;
	public GUIStyle unlockLevel4;
	public GUIStyle unlockLevel5;
	public GUIStyle unlockLevel6;
	public GUIStyle unlockLevel7;
	public GUIStyle unlockLevel8;

	public GUIStyle lockLevel;
	public AudioClip buttonSound;
	public GUIStyle textstyle;
	/// <summary>
	/// Set by the Wait coroutines and read by OnGUI to show the label for that slot.
	/// </summary>
	public bool isLableShown2;
	public bool isLableShown3;
	public bool isLableShown4;
	public bool isLableShown5;
	public bool isLableShown6;
	public bool isLableShown7;
	public bool isLableShown8;
	/// <summary>
	/// Must be assigned, because every click on an active slot calls SetActive on it.
	/// </summary>
	public GameObject bg_Loading;

	public LevelSelection()
	{
		this.originalWidth = 1024F;
		this.originalHeight = 768F;
	}

	/// <summary>
	/// Resets the stored selection so it reads 0 until a slot is clicked on this visit.
	/// </summary>
	public virtual void  Start () {
		PlayerPrefs.SetInt ("SelectLevel", 0);
	}

	public virtual void  OnGUI (){
		
		// Example: on a 2048x1536 screen scale is (2,2,1), so Rect(1,235,370,50) is drawn at
		// (2,470) with size 740x100. Screens that are not 4:3 stretch unevenly.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		// The previous matrix is restored at the end of the method so other GUI code is not drawn
		// with this scale.
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.DrawTexture(new Rect (0,0,originalWidth,originalHeight), bgTexture);
		
		// Slot 1 has no unlock check, so it is always selectable.
		if(GUI.Button(new Rect (1,235,370f,50f),string.Empty,unlockLevel1))
		{
			PlayerPrefs.SetInt ("SelectLevel", 1);
			
			// GetInt returns 0 for a missing key, so the click sound plays unless "FX" has been
			// set to something else. It needs an AudioSource on this GameObject.
			if(PlayerPrefs.GetInt ("FX") == 0)
				GetComponent<AudioSource>().PlayOneShot(buttonSound);
			
			bg_Loading.SetActive(true);
			
			// Disabling the component stops later OnGUI calls, but the rest of the current call
			// still runs.
			GetComponent<LevelSelection>().enabled=false;
		}
		
		
		// Example: with missionNumber 3 the key is "Level_3_2", and a stored value of 1 unlocks
		// slot 2.
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_2") == 1)
		{
			if(GUI.Button(new Rect (1,330f,370f,50f),string.Empty,unlockLevel2))
			{
				PlayerPrefs.SetInt ("SelectLevel", 2);
				if(PlayerPrefs.GetInt ("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				
				bg_Loading.SetActive(true);
				
				GetComponent<LevelSelection>().enabled=false;
			}
			
		}
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_3") == 1)
		{
			if(GUI.Button(new Rect (1,425,370f,50f),string.Empty,unlockLevel3))
			{
				PlayerPrefs.SetInt ("SelectLevel", 3);
				if(PlayerPrefs.GetInt ("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				
				bg_Loading.SetActive(true);
				
				GetComponent<LevelSelection>().enabled=false;
			}
			
		}
		
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_4") == 1)
		{
			if(GUI.Button(new Rect (1f,520f,370f,50f),string.Empty,unlockLevel4))
			{
				PlayerPrefs.SetInt ("SelectLevel", 4);
				if(PlayerPrefs.GetInt ("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				
				bg_Loading.SetActive(true);
				
				GetComponent<LevelSelection>().enabled=false;
			}
			
		}
		
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_5") == 1)
		{
			// Right column: x 653 plus width 370 ends at 1023, inside the 1024-wide canvas.
			if(GUI.Button(new Rect (653,235,370f,50f),string.Empty,unlockLevel5))
			{
				PlayerPrefs.SetInt ("SelectLevel", 5);
				if(PlayerPrefs.GetInt ("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				
				bg_Loading.SetActive(true);
				
				GetComponent<LevelSelection>().enabled=false;
			}
			
		}
		
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_6") == 1)
		{
			if(GUI.Button(new Rect (653f,330f,370f,50f),string.Empty,unlockLevel6))
			{
				PlayerPrefs.SetInt ("SelectLevel", 6);
				if(PlayerPrefs.GetInt ("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				
				bg_Loading.SetActive(true);
				
				GetComponent<LevelSelection>().enabled=false;
			}
			
		}
		
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_7") == 1)
		{
			if(GUI.Button(new Rect (653,425,370,50f),string.Empty,unlockLevel7))
			{
				PlayerPrefs.SetInt ("SelectLevel", 7);
				if(PlayerPrefs.GetInt ("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				
				bg_Loading.SetActive(true);
				
				GetComponent<LevelSelection>().enabled=false;
			}
			
		}
		
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_8") == 1)
		{
			if(GUI.Button(new Rect (653,520,370f,50f),string.Empty,unlockLevel8))
			{
				PlayerPrefs.SetInt ("SelectLevel", 8);
				if(PlayerPrefs.GetInt ("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				
				bg_Loading.SetActive(true);
				
				GetComponent<LevelSelection>().enabled=false;
			}
			
		}
		// Locked buttons use the same Rects as the active ones and show only for a stored 0, which
		// includes a missing key. Any other value shows neither button for that slot.
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_2") == 0)
		{
			if(GUI.Button(new Rect (1,330f,370f,50f),string.Empty,lockLevel))
			       StartCoroutine(Wait2());
			
		}
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_3") == 0)
		{
			if(GUI.Button(new Rect (1,425,370f,50f),string.Empty,lockLevel))
			       StartCoroutine (Wait3());
			
		}
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_4") == 0)
		{
			if(GUI.Button(new Rect (1,520f,370f,50f),string.Empty,lockLevel))
			      StartCoroutine (Wait4());
			
		}
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_5") == 0)
		{
			if(GUI.Button(new Rect (653,235,370f,50f),string.Empty,lockLevel))
			      StartCoroutine(Wait5());
		}
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_6") == 0)
		{
			if(GUI.Button(new Rect (653,330f,370f,50f),string.Empty,lockLevel))
			      StartCoroutine(Wait6());
			
		}
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_7") == 0)
		{
			if(GUI.Button(new Rect (653,425,370f,50f),string.Empty,lockLevel))
			     StartCoroutine (Wait7());
			
		}
		if(PlayerPrefs.GetInt ("Level_" + Main_Menu.missionNumber + "_8") == 0)
		{
			if(GUI.Button(new Rect (653,520,370f,50f),string.Empty,lockLevel))
			      StartCoroutine (Wait8());
			
		}
		
		
		// Label positions are set on their own and do not line up with the button Rects.
		if(isLableShown2)
			GUI.Label(new Rect(210,380,92,118),"Clear Previous Levels!",textstyle);
		
		if(isLableShown3)
			GUI.Label(new Rect(275,570,92,118),"Clear Previous Levels!",textstyle);
		
		if(isLableShown4)
			GUI.Label(new Rect(340,160,92,118),"Clear Previous Levels!",textstyle);
		
		if(isLableShown5)
			GUI.Label(new Rect(510,470,92,118),"Clear Previous Levels!",textstyle);
		
		if(isLableShown6)
			GUI.Label(new Rect(590,160,92,118),"Clear Previous Levels!",textstyle);
		
		if(isLableShown7)
			GUI.Label(new Rect(600,555,92,118),"Clear Previous Levels!",textstyle);
		
		if(isLableShown8)
			GUI.Label(new Rect(600,170,92,118),"Clear Previous Levels!",textstyle);
		
		
		// Back button sits at the bottom left of the canvas.
		if(GUI.Button(new Rect(1,690,350f,50f), string.Empty ,backButton)){
			if(PlayerPrefs.GetInt ("FX") == 0)
				GetComponent<AudioSource>().PlayOneShot(buttonSound);
			LevelBackGroundView();
		}
		
		GUI.matrix = svMat;
	}


	/// <summary>
	/// Missions 1–8 map to scenes "M1" to "M8". Any other mission number shows no indicator and
	/// loads nothing.
	/// </summary>
	public virtual  void  LevelBackGroundView(){
		
		switch (Main_Menu.missionNumber) {
		case 1: 
			Loader();
			Application.LoadLevel("M1");

			break;
		case 2: 
			Loader();
			Application.LoadLevel("M2");

			break;
		case 3: 
			Loader();
			Application.LoadLevel("M3");

			break;
		case 4: 
			Loader();
			Application.LoadLevel("M4");

			break;
		case 5: 
			Loader();
			Application.LoadLevel("M5");

			break;
		case 6: 
			Loader();
			Application.LoadLevel("M6");

			break;
		case 7: 
			Loader();
			Application.LoadLevel("M7");

			break;
		case 8: 
			Loader();
			Application.LoadLevel("M8");

			break;
			
		}
	}

		/// <summary>
		/// Shows the platform's large spinner while the next scene loads.
		/// </summary>
		public virtual  void  Loader(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}

	/// <summary>
	/// Raises the flag, waits 0.5 seconds of scaled game time, then clears it. Pressing again
	/// starts another coroutine, and the first one to finish clears the flag.
	/// </summary>
	public virtual IEnumerator  Wait2 (){
		isLableShown2 = true;
		yield return new WaitForSeconds (0.5f);
		isLableShown2 = false;
		
	}


	public virtual IEnumerator  Wait3 (){
		isLableShown3 = true;
		yield return new WaitForSeconds (0.5f);
		isLableShown3 = false;
		
	}
	

	public virtual IEnumerator Wait4 (){
		isLableShown4 = true;
		yield return new WaitForSeconds (0.5f);
		isLableShown4 = false;
		
	}


	public virtual IEnumerator  Wait5 (){
		isLableShown5 = true;
		yield return new WaitForSeconds (0.5f);
		isLableShown5 = false;
		
	}

	public virtual  IEnumerator  Wait6 (){
		isLableShown6 = true;
		yield return new WaitForSeconds (0.5f);
		isLableShown6 = false;
		
	}


	public virtual IEnumerator Wait7 (){
		isLableShown7 = true;
		yield return new WaitForSeconds (0.5f);
		isLableShown7 = false;
		
	}

	public virtual IEnumerator  Wait8 (){
		isLableShown8 = true;
		yield return new WaitForSeconds (0.5f);
		isLableShown8 = false;
		
	}
	
	public virtual void  Main (){}
}
