/*
 * Drives the end-of-level dialog: the success and failure captions, the Home, Restart and Next
 * buttons, and the text meshes that Game fills with time and cash. Game calls ShowLevelSuccess or
 * ShowLevelFailed to set it up, Disable and Enable to hide the buttons while the rate prompt is
 * open, and timeoncomplete to show the dialog after the time-up animation.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour
{
    public GameObject removeads;
    public DialogButton HomeButton;
    public DialogButton RestartButton;
    public DialogButton NextButton;
    public TextMesh cash;
    public TextMesh time;
    public TextMesh total_cash;
    GameObject caption_failed;
    GameObject caption_levelcomplete;
    GameObject timeupObject;

    public GameObject levelcompletion;
    public GameObject gameover;
    public GameObject bike;
    private void OnEnable()
    {
        // The remove-ads object is shown unless "removeads" is exactly 1 (saved by
        // GameConstants.DisableAds), so a missing key counts as showing it.
        if(PlayerPrefs.GetInt("removeads") != 1)
        {
            removeads.SetActive(true);
        }
        
        // OnEnable runs before Start, so on the first enable timeupObject is still null and
        // AnimateButtons, which is empty, is skipped.
        if (timeupObject != null)
        {
            AnimateButtons();
        }
    }

    void Start()
    {

        // Looks the buttons up among its children by name, replacing whatever the inspector
        // assigned.
        HomeButton = transform.FindChild("MenuButton").GetComponent<DialogButton>();
        RestartButton = transform.FindChild("RestartButton").GetComponent<DialogButton>();
        NextButton = transform.FindChild("NextButton").GetComponent<DialogButton>();
        caption_failed = transform.FindChild("caption_failed").gameObject;
        caption_levelcomplete = transform.FindChild("caption_levelcomplete").gameObject;
        // GameObject.Find skips inactive objects, so "timeupObject" must be active until this
        // runs. It then stays hidden until ShowLevelFailed.
        timeupObject = GameObject.Find("timeupObject");
        timeupObject.SetActive(false);
	

    }

    public void Disable()
    {
        // Each button is tested with Unity's null check, so a missing one is skipped.
        if (HomeButton)
        {
            HomeButton.SetActive(false);
        }
        if (RestartButton)
        {
            RestartButton.SetActive(false);
        }
        if (NextButton)
        {
            NextButton.SetActive(false);
        }
    }

    public void Enable()
    {
        if (HomeButton)
        {
            HomeButton.SetActive(true);
        }
        if (RestartButton)
        {
            RestartButton.SetActive(true);
        }
        if (NextButton)
        {
            NextButton.SetActive(true);
        }
    }

    public void SetActive(bool isActive)
    {
        this.transform.gameObject.SetActive(isActive);
    }

    public void ShowLevelSuccess()
    {
      
		caption_failed.SetActive(false);
		caption_levelcomplete.SetActive(true);
        this.transform.gameObject.SetActive(true);
        NextButton.gameObject.SetActive(true);
		RestartButton.Reset();

        // Above level 14, which here means level 15 of GameConstants.totalLevels, there is no next
        // level, so Next is hidden and Restart takes its place.
        if (PlayerPrefs.GetInt("level") > 14)
        {
            NextButton.gameObject.SetActive(false);
            RestartButton.transform.position = NextButton.transform.position;
        }
   
		
    }

	public void ShowLevelFailed(int state, GameObject targetObject)
	{
		// State 1 only animates the time-up object: a 1 s punch on its scale, then after a 2 s
		// delay a 0.6 s shrink to zero, and timeoncomplete shows the dialog later. Any other state
		// shows the failure caption at once and freezes time.
		if (state == 1)
		{
			timeupObject.SetActive(true);
			Vector3 scale = timeupObject.transform.localScale;
            timeupObject.transform.eulerAngles = Vector3.zero;
			iTween.PunchScale(timeupObject,iTween.Hash("x",scale.x , "y", scale.y ,"z", 1, "time", 1f ));
			iTween.ScaleTo(timeupObject,iTween.Hash("x", 0 , "y", 0 , "z", 1, "time", 0.6f,"delay" , 2 ,"easetype" , iTween.EaseType.easeInBack ));


		}
		else
		{
			caption_failed.SetActive(true);		
			caption_levelcomplete.SetActive(false);
			SetActive(true);
			Time.timeScale = 0;
		}

        // After a failure there is never a Next, so Restart moves to its spot.
        NextButton.gameObject.SetActive(false);
        RestartButton.transform.position = NextButton.transform.position;
    }

    public void timeoncomplete()
    {
        Debug.Log("OnComplete");
        caption_failed.SetActive(true);
        caption_levelcomplete.SetActive(false);
        this.transform.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        removeads.SetActive(false);
    }

    void AnimateButtons()
    {
    }
}
