/*
 * Runs the timed stunt mode on the vehicle's VehicleParent. InitialiseMode and ModeReset set
 * ControlScript.isStunt, spawn stunt coins and place the vehicle. Update counts down, eases the
 * shown score toward the vehicle's score and feeds the UI. ModeFinish saves and reports the shown
 * score, then clears isStunt.
 */
using UnityEngine;

public class SoloStuntMode : MonoBehaviour, ISinglePlayerGameMode
{
	[HideInInspector] public SinglePlayerManager spManager;
	
	public float maxTimeInSeconds  = 90f;
	private float _timeRemaining;
	public VehicleParent targetScript;
	
	private bool _initialised;

    /// <summary>
    /// Displayed score; it trails targetScript.score and is the value ModeFinish saves.
    /// </summary>
    private float score;
	
	[TextArea(3, 10)]
	[SerializeField]
	private string Description = "This is a mode";
	
	[SerializeField]
	private string ModeName = "NameMOde";

	private void Update()
	{
		if (_initialised)
		{
			if (targetScript == null)
			{
				// Until ControlScript has a new vehicle, Update returns early, so the timer does
				// not run.
				if (ControlScript.Instance.newVehicle != null)
				{
					targetScript = ControlScript.Instance.newVehicle.GetComponent<VehicleParent>();	
				}
				
				return;
			}
			
			_timeRemaining -= Time.deltaTime;
			
			// Check if time ran out
			if (_timeRemaining <= 0)
			{
				// Store time
				_timeRemaining = 0;	
				
				ModeFinish();
			}

		    if (targetScript.score != score)
		    {
                var difference = targetScript.score - score;

                // A gap under 1, which includes any drop, snaps at once; a gap under 100 closes at
                // 100 points per second.
                if (difference < 1) score = targetScript.score;
                else if (difference < 100) 
                {
                    difference = 100;
                    score = Mathf.MoveTowards(score, targetScript.score, difference * Time.deltaTime);
                }
                else
                {
		            // Larger gaps close at a rate equal to the gap, recomputed every frame. From 0
		            // toward 500 at 60 fps, the first frame adds about 8.3, so the display eases
		            // in until the gap falls below 100.
		            score = Mathf.MoveTowards(score, targetScript.score, difference* Time.deltaTime);
		        }
		    }

			// The last argument is true when no in-air score is pending.
			MainUIControler.Instance.UpdateInAirScore(targetScript.tempScore, targetScript.tempScoreMultiplier, (targetScript.tempScore == 0));

            MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.StuntMode, "Score:\n", _timeRemaining, (int)score);
		}
	}
	
	public void InitialiseMode()
	{
        _timeRemaining = maxTimeInSeconds;

        _initialised = true;
		
		if (targetScript == null)
		{
			if (ControlScript.Instance.newVehicle != null)
			{
				targetScript = ControlScript.Instance.newVehicle.GetComponent<VehicleParent>();	
			}
		}
		
		ControlScript.Instance.isStunt = true;
		// Turns stunt handling on in the vehicle itself as well as in ControlScript.
		targetScript.setStuntMode(true);

        SinglePlayerManager.Instance.mapController.SinglePlayerSetup(targetScript.gameObject);
        SinglePlayerManager.Instance.mapController.SpawnStuntCoins();

		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.StuntMode, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore("LEADERBOARD_ID_STUNT"));
	}
	
	public void ModeReset()
	{
		// Store time
		_timeRemaining = maxTimeInSeconds;
        score = 0;
		// Reposition Start
        targetScript.score = 0;
        // Clears the vehicle's score and sets its startDrop before the coins are respawned and the
        // vehicle is repositioned.
        targetScript.startDrop = true;
		_initialised = true;

        SinglePlayerManager.Instance.mapController.SpawnStuntCoins();

        if (targetScript == null)
		{
			if (ControlScript.Instance.newVehicle != null)
			{
				targetScript = ControlScript.Instance.newVehicle.GetComponent<VehicleParent>();	
			}
		}
		
		ControlScript.Instance.isStunt = true;
		
		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.StuntMode, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore("LEADERBOARD_ID_STUNT"));
        SinglePlayerManager.Instance.mapController.SinglePlayerSetup(targetScript.gameObject);
	}
	
	public void ModeFinish()
	{
        // The text and the saved score use the truncated display value, so 812.7 shows and saves
        // as 812.
        var finaltext = "YOU GOT " + (int)score + " Points.\nWANT TO TRY AGAIN?";

	    // This mode pays no coins; it only saves and reports the score.
	    SaveGameHandler.instance.SetScore("LEADERBOARD_ID_STUNT", (int)score, true, false);
	    SaveGameHandler.instance.SaveLocal(true);
		
		// Send Score
		
		if (!ControlScript.Instance.amazonVersion)
		{	
			finaltext += (Social.Active.localUser.authenticated) ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";
		}
		
		if (Social.Active.localUser.authenticated)
			Social.ReportScore(SaveGameHandler.instance.GetScore("LEADERBOARD_ID_STUNT"), "LEADERBOARD_ID_STUNT", (bool success) => { 
				// The callback appends the upload result to the text already built.
				finaltext += success ? "\n\nScore updated" : "\n\nScore upload failed";
				MainUIControler.Instance.FinishSoloMode(SoloGameMode.StuntMode, ModeName, finaltext, true);});
		else
			MainUIControler.Instance.FinishSoloMode(SoloGameMode.StuntMode, ModeName, finaltext, false);
		
		TargetArrow.Instance.RemoveTarget();
		
		// Mode is no longer active
		_initialised = false;
		ControlScript.Instance.isStunt = false;
	}

    public void ModeQuit()
    {
        ControlScript.Instance.isStunt = false;

        _initialised = false;
    }

    public void ShowScoreBoard()
	{
		GooglePlayManager.OpenLeaderBoard("LEADERBOARD_ID_STUNT");
	}

    public bool IsActive()
    {
        return _initialised;
    }

    public string GetModeDescription()
    {
        return Description;
    }

    public string GetModeScore()
    {
        return "High Score: " + SaveGameHandler.instance.GetScore("LEADERBOARD_ID_STUNT");
    }

    public string GetModeName()
    {
        return ModeName;
    }
}
