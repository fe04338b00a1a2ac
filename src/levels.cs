/*
 * Runs a counter-based level goal. Start clears the four shared GameConstants counters, takes the
 * Game component from the selected bike, and activates the level object for the saved "level"
 * preference. Each Update then compares the counters with that level's targets and calls
 * MissionComplete every frame while they match. Counters are compared with ==, so overshooting a
 * target never completes the level.
 */
using UnityEngine;

public class levels : MonoBehaviour {

	public GameObject[] level;
	private int levelvalue=1;
	private Game game;
	public GameObject[] bike;
	
	
	void Start () {
	GameConstants.circlevalue = 0;
	GameConstants.firevalue = 0;
	GameConstants.pentagonvalue = 0;
	GameConstants.squarevalue = 0;
	game = bike[GameConstants.selectedCarIndex].GetComponent<Game>();	
	
	
	levelvalue = PlayerPrefs.GetInt ("level");
	
	
	// Stored levels are 1-based and the array is 0-based, so level 3 activates level[2]. A stored
	// 0 gives index -1 and throws.
	levelvalue = levelvalue - 1;
	
	level[levelvalue].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// The preference is reread every frame. Values outside 1 to 15 match no case, so nothing
		// completes.
		switch (PlayerPrefs.GetInt ("level")) {
			
		case 1:		  		
			if(GameConstants.circlevalue==1  )
			{    game.MissionComplete();
			}
			
			break;
		case 2: 
			if(GameConstants.circlevalue == 1 && GameConstants.squarevalue == 1  )
			{    game.MissionComplete();
			}
			
			
			
			break;
		case 3: 
			if(GameConstants.pentagonvalue == 1 && GameConstants.firevalue == 1 )
			{    game.MissionComplete();
			}
			
			
			break;
		case 4: 
			// Example: level 4 completes only with exactly 1 circle and 2 fire; the square and
			// pentagon counts are not checked.
			if(GameConstants.circlevalue == 1 && GameConstants.firevalue == 2)
			{    game.MissionComplete();
			}
			
			
			break;
		case 5: 
			if(GameConstants.squarevalue == 1 && GameConstants.circlevalue == 1 && GameConstants.pentagonvalue == 1)
			{    game.MissionComplete();
			}
			
			break;
		case 6: 
			if(GameConstants.squarevalue == 2 && GameConstants.pentagonvalue == 2)
			{    game.MissionComplete();
			}
			break;
		case 7: 
			if(GameConstants.circlevalue == 3 && GameConstants.squarevalue == 1)
			{    game.MissionComplete();
			}
			break;
		case 8: 
			if(GameConstants.pentagonvalue == 3 && GameConstants.firevalue == 2)
			{    game.MissionComplete();
			}
			break;
		case 9: 
			if(GameConstants.circlevalue == 1 && GameConstants.squarevalue == 2 && GameConstants.firevalue == 2)
			{    game.MissionComplete();
			}
			break;
		case 10: 
			if(GameConstants.pentagonvalue == 3 && GameConstants.squarevalue == 2 && GameConstants.firevalue == 1)
			{    game.MissionComplete();
			}
			break;
		case 11: 
			if(GameConstants.firevalue == 1 && GameConstants.squarevalue == 2 && GameConstants.circlevalue == 2)
			{    game.MissionComplete();
			}
			break;
		case 12: 
			if(GameConstants.pentagonvalue == 1 && GameConstants.squarevalue == 3 && GameConstants.firevalue == 2)
			{    game.MissionComplete();
			}
			break;
		case 13: 
			if(GameConstants.pentagonvalue == 1 && GameConstants.squarevalue == 2 && GameConstants.circlevalue == 1 && GameConstants.firevalue == 2)
			{    game.MissionComplete();
			}
			break;
		case 14: 
			if(GameConstants.firevalue == 2 && GameConstants.squarevalue == 1 && GameConstants.pentagonvalue == 2 && GameConstants.circlevalue == 3)
			{    game.MissionComplete();
			}
			break;
		case 15: 
			if(GameConstants.pentagonvalue == 3 && GameConstants.squarevalue == 3 && GameConstants.circlevalue == 2 && GameConstants.firevalue == 2)
			{    game.MissionComplete();
			}
			break;
			
		}
		
		
		
	}
}
