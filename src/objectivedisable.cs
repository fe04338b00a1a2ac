/*
 * Shows the current level's objective text and dismisses it on click. Start reads the saved
 * "level" preference and writes that level's instructions into levelTxt's TextMesh. Clicking this
 * object turns on the joystick and hcamera and turns off hudcamera.
 */
using UnityEngine;

public class objectivedisable : MonoBehaviour
{
		public GameObject hudcamera;
		public GameObject levelTxt;
		public GameObject joystick;
		public GameObject hcamera;
		
		void Start ()
		{
				// Levels outside 1 to 15 leave levelTxt with whatever text it already had.
				switch (PlayerPrefs.GetInt ("level")) {
				case 1:
						// Each message starts with its level number. \n splits it across lines,
						// since TextMesh does not wrap text on its own.
						levelTxt.transform.GetComponent<TextMesh> ().text = "1.Drive the bike and take it to the " +
								"destination.";
                  
						break;
				case 2:
						levelTxt.transform.GetComponent<TextMesh> ().text = "2.Drive the bike and refill the fuel.";
						break;
				case 3:
						levelTxt.transform.GetComponent<TextMesh> ().text = "3.Drive the bike to the repair shop.";
						break;
				case 4:
						// \t puts a tab after the level number in the longer messages.
						levelTxt.transform.GetComponent<TextMesh> ().text = "4.\tDrive the bike to Refill fuel, \n" +
								"go to the shopping mall.";
						break;
				case 5:
						levelTxt.transform.GetComponent<TextMesh> ().text = "5.\tDrive the bike to the hospital and  \n" +
								"then go to " +
								" destination and park the bike.";
                        
						break;
				case 6:
						levelTxt.transform.GetComponent<TextMesh> ().text = "6.\tDrive the bike to the hospital  \n" +
								" go and refuel the bike.";
                       
						break;
				case 7:
						levelTxt.transform.GetComponent<TextMesh> ().text = "7.\tGo to the shopping mall   \n" +
								"and then go the destination.";
                      
						break;
				case 8:
						levelTxt.transform.GetComponent<TextMesh> ().text = "8.\tGo to repair shop repair bike  \n" +
								"then go to the hospital.";
						break;
				case 9:
						levelTxt.transform.GetComponent<TextMesh> ().text = "9.\tDrive to the hospital then go to " +
								"destination  \nand then go and refuel the bike.";
                        
						break;
				case 10:
						levelTxt.transform.GetComponent<TextMesh> ().text = "10.\tRefuel the bike.\nGo to the " +
								"shopping mall \nand go to the " +
								"destination.";
                       
						break;
				case 11:
						levelTxt.transform.GetComponent<TextMesh> ().text = "11.\tRepair the bike \n" +
								"Go to the hospital get some medicines  \n" +
								"Drop these medicines on destination  \n" +
								"and refill the fuel.";
                       
						break;
				case 12:
						levelTxt.transform.GetComponent<TextMesh> ().text = "12.\tDrive to the shopping mall \n" +
								"Drop these things on destination. \n" +
								"Go to the destination for sleep.";
						break;
				case 13:
						levelTxt.transform.GetComponent<TextMesh> ().text = "13.\tDrive to fuel station. \nGo to the hospital to get " +
								"some medicines. \nDrop medicine on " +
								"destination. \n" +
								"Go for sleep on the destination.";

						break;
				case 14:
						levelTxt.transform.GetComponent<TextMesh> ().text = "14.\tDrive to shopping mall and get some grocery. \n" +
								" drop grocery on destination.\nDrive to repair shop.  \n" +
								"Drive to destination for sleep.";

						break;
				case 15:
						levelTxt.transform.GetComponent<TextMesh> ().text = "15.\tDrive to repair shop. \n" +
								" Drive to fuel station. \n" +
								" Collect the files from destination.  \n" +
								"Drive to destination for sleep.";

						break;
				
				}
				
		}
		void OnMouseDown()
		{
				// OnMouseDown needs a collider on this object; all three objects switch in the
				// same frame.
				joystick.SetActive (true);
				hudcamera.SetActive (false);
				hcamera.SetActive(true);
				Debug.Log("hello");
		}
		/// <summary>
		/// Update is empty, so the text is set only once, in Start. A level change takes effect
		/// only when the object starts again.
		/// </summary>
		void Update ()
		{
		
		}
}
