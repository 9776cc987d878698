/*
 * Runs the timed bowling solo mode. Score, time left and the notifier timer are static, so
 * IncrementScore needs no instance. Update counts time down, refreshes the UI and ends the mode
 * when time runs out or the vehicle falls too far. ModeFinish pays coins, saves the score and
 * reports it.
 */
using UnityEngine;

public class SoloBowlingMode : MonoBehaviour, ISinglePlayerGameMode
{
	[SerializeField] private float maxTimeInSeconds = 90f;
	private static float _timeRemaining = 0;
	private SinglePlayerManager spManager;
	private bool _initialised;
	private static float _notifierTimer;
	private BowlingController bc;
	private static int _score;

    /// <summary>
    /// Cached vehicle; InitialiseMode clears it, and the next IncrementScore looks it up again.
    /// </summary>
    public static VehicleParent vp;
	
	[TextArea(3, 10)]
	[SerializeField]
	private string Description = "This is a mode";
	
	[SerializeField]
	private string ModeName = "NameMOde";

    public static int GetScore
    {
        get { return _score; }
    }

	public bool IsActive()
	{
		return _initialised;
	}

    /// <summary>
    /// Each point of score also adds one second of time: a 7-point result adds 7 seconds and 7 to
    /// the score.
    /// </summary>
    public static void IncrementScore(int score)
    {
        // Reset notifier
        _notifierTimer += 2f;

        // Apply current time
        _timeRemaining += score;

        // Increment Score
        _score += score;

        MainUIControler.Instance.TimeAwarded(score);

        if (!vp)
        {
            vp = FindObjectOfType<SinglePlayerManager>().vehicle.GetComponent<VehicleParent>();
        }
        // score / 10 is integer division: 1 to 9 add no boost, 10 to 19 add 1, and the result is
        // clamped to 0..1.
        vp.boost = Mathf.Clamp(vp.boost + score / 10, 0, 1.0f);

        // Exactly 10 shows STRIKE; any other score shows its count.
        if (score == 10)
            MainUIControler.Instance.SendUIMessage("STRIKE!", 4);
        else
            MainUIControler.Instance.SendUIMessage(score + " PINS", 4);
    }

    public static void ResetScore()
    {
        _score = 0;
    }

	public void InitialiseMode()
	{		
        vp = null;

		bc = FindObjectOfType<BowlingController>();
		spManager = GetComponent<SinglePlayerManager>();
	    _notifierTimer = 0;
		_score = 0;

		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.Bowling, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore("LEADERBOARD_ID_BOWLING"));
		
        _timeRemaining = maxTimeInSeconds;

        _initialised = true;
	}
	
	private void Update()
	{
		if (_initialised)
		{
			_timeRemaining -= Time.deltaTime;
		    _notifierTimer -= Time.deltaTime;

			if (_notifierTimer < 0)
				_notifierTimer = 0;
			
			// Check if time ran out
			if (_timeRemaining <= 0)
			{
				// Store time
				_timeRemaining = 0;	
				
				ModeFinish();
			}

			// The UI is refreshed even on the frame the mode finished, so it shows the zeroed
			// time. The check below also ends the mode once the vehicle is 100 units under
			// bc.lowestPiece, for example below -120 when that is -20.
			MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.Bowling, "Score: ", _timeRemaining, _score);
			
			// Check if position is outside of ground map
			if (spManager.vehicle.transform.position.y < bc.lowestPiece - 100)
				ModeFinish();
		}
	}

	public void ModeReset()
	{
		// Store time
		_timeRemaining = maxTimeInSeconds;
		_notifierTimer = 0;
		// Reset Score
		_score = 0;

        // Reposition player
		spManager.mapController.SinglePlayerSetup(spManager.vehicle);

		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.Bowling, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore("LEADERBOARD_ID_BOWLING"));
		_initialised = true;
		_score = 0;
		bc.ResetMode();
	}
	
	public void ModeFinish()
	{
		// Award Cash of Score/10. 10 = 1 cash
		SaveGameHandler.instance.IncrementMoney(_score / 10);
		
		// Save High Score
		SaveGameHandler.instance.SetScore("LEADERBOARD_ID_BOWLING", _score, true, false);
		
		// Save local
		SaveGameHandler.instance.SaveLocal(true);
		
		// Send Score
		var finaltext = "YOU SCORED " + _score + "\n COINS EARNED: " + _score / 10 + ".\nWANT TO TRY AGAIN?";
		
		// The coin award is the integer _score / 10, so 57 points give 5 coins, matching the COINS
		// EARNED text.
		if (!ControlScript.Instance.amazonVersion)
		{	
			finaltext += (Social.Active.localUser.authenticated) ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";
		}
		
		// The callback only shows the end screen and adds no upload-result line.
		if (Social.Active.localUser.authenticated)
			Social.ReportScore(SaveGameHandler.instance.GetScore("LEADERBOARD_ID_BOWLING"), "LEADERBOARD_ID_BOWLING", (bool success) => { 
				MainUIControler.Instance.FinishSoloMode(SoloGameMode.Bowling, ModeName, finaltext, true);});
		else
			MainUIControler.Instance.FinishSoloMode(SoloGameMode.Bowling, ModeName, finaltext, false);
		
		// Mode is no longer active
		_initialised = false;
	}
	
	public void ShowScoreBoard()
	{
		GooglePlayManager.OpenLeaderBoard("LEADERBOARD_ID_BOWLING");
	}

    public string GetModeDescription()
    {
        return Description;
    }

    public string GetModeScore()
    {
        return "High Score: " + SaveGameHandler.instance.GetScore("LEADERBOARD_ID_BOWLING");
    }

    public string GetModeName()
    {
        return ModeName;
    } 

    public void ModeQuit()
    {
        _initialised = false;
    }
}
