using UnityEngine;

//The mission that the main menu chose; the menu itself is not part of this code

[System.Serializable]
public class Main_Menu : MonoBehaviour {

	public static int missionNumber;
}
