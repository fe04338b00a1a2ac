/*
 * Switches between menu screens that are held as GameObjects. Each Load method hides the screen
 * passed to it and shows its target. Start hides all four screens, reopens one of them chosen by
 * GameConstants.lastLevelIndex, and then clears that index to 0, so later starts open the main
 * menu unless the index is set again.
 */
using UnityEngine;

public class SceneSwitcher : MonoBehaviour {
	public GameObject MainMenuScene;
	public GameObject LevelSelectionScene;
	public GameObject ModeSelectionScene;
	public GameObject CarSelectionScene;
	public GameObject LoadingBackground;
	void Start () {
		MainMenuScene.SetActive(false);
		LevelSelectionScene.SetActive(false);
		CarSelectionScene.SetActive(false);
		ModeSelectionScene.SetActive(false);
		// Example: lastLevelIndex 2 opens level selection. Any value other than 0, 1 or 2 leaves
		// every screen hidden.
		if(GameConstants.lastLevelIndex==0)
		{
			MainMenuScene.SetActive(true);
		}
		else if(GameConstants.lastLevelIndex==1)
		{
			CarSelectionScene.SetActive(true);
		}
		else if(GameConstants.lastLevelIndex==2)
		{
			LevelSelectionScene.SetActive(true);
		}
		GameConstants.lastLevelIndex=0;
		
	}
	public void ShowLoading(bool isShown)
	{
				LoadingBackground.SetActive (isShown);
		
	}
	public void LoadMainMenuScene(GameObject currentScene){

		currentScene.SetActive(false);
		MainMenuScene.SetActive(true);

	}
	public void LoadLevelSelectionScene(GameObject currentScene){

		currentScene.SetActive(false);
		LevelSelectionScene.SetActive(true);
		if(GameConstants.isAdsEnabled)
		{
		}

	}
	public void LoadModeSelectionScene(GameObject currentScene){

		currentScene.SetActive(false);
		ModeSelectionScene.SetActive(true);
		
	}
	public void LoadCarSelectionScene(GameObject currentScene){
		
		
		
		currentScene.SetActive(false);
		CarSelectionScene.SetActive(true);
		
		
	}
	public void LoadGamePlayScene(GameObject currentScene){
		
		
		
		// Only hides the current screen; no gameplay screen is shown here.
		currentScene.SetActive(false);

		
		
	}

	public GameObject GetMainMenuScene(){
		return MainMenuScene;
	}
	public GameObject GetLevelSelectionScene(){
		return LevelSelectionScene;
	}
	public GameObject GetCarSelectionScene(){
		return CarSelectionScene;
	}
}
