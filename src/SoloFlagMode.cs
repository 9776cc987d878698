/*
 * Runs the timed flag-collection mode. InitialiseMode spawns one flag and points TargetArrow at
 * it. Each SoloFlag pickup calls RepositionFlag, which counts the flag, adds 20 seconds and moves
 * the same instance. Update counts down, respawns a fallen vehicle and ends at zero, and
 * ModeFinish pays one coin per flag, saves and reports.
 */
using UnityEngine;

public class SoloFlagMode : MonoBehaviour, ISinglePlayerGameMode
{
	[HideInInspector] public SinglePlayerManager spManager;
	
	[SerializeField] private GameObject _flagPrefab;
	private SoloFlag _flagInstance;
	public float maxTimeInSeconds  = 90f;
	
	private float _timeRemaining;
	private int _flagsCollected;
	private bool _initialised;
	private float _notifierTimer;
	
	/// <summary>
	/// Passed by ref to GetFlagPos, which can change it so that the next call starts from the
	/// stored value.
	/// </summary>
	[HideInInspector] 
    public int flagPositionIndex = 1;
	
	[TextArea(3, 10)]
	[SerializeField]
	private string Description = "This is a mode";
	
	[SerializeField]
	private string ModeName = "NameMOde";

	public bool IsActive()
	{
		return _initialised;
	}

	public void InitialiseMode()
	{
		spManager = GetComponent<SinglePlayerManager>();

		// Reset Flag
        _timeRemaining = maxTimeInSeconds;
        Transform flagTransform = spManager.mapController.GetFlagPos(ref flagPositionIndex);
        // RepositionFlag and ModeReset move this one instance rather than spawning new flags.
        _flagInstance = (Instantiate(_flagPrefab, flagTransform.position, flagTransform.rotation) as GameObject).GetComponent<SoloFlag>();
		_flagInstance.flagMode = this;

		TargetArrow.Instance.ChangeTarget(_flagInstance.gameObject);
		
		_initialised = true;
		
		_flagsCollected = 0;
		
		TargetArrow.Instance.SetColors(Color.yellow, Color.red);

        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.FlagMode, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore("LEADERBOARD_ID_FLAGS"));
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
				
				// Update carries on after finishing this frame, so the UI call below still runs
				// with the time at 0.
				ModeFinish();
			}
			
			// Check if position is outside of ground map
			if (spManager.vehicle.transform.position.y < -45)
			{
				// Falling below y -45 puts the vehicle back at the start and stops its motion,
				// with no time penalty.
				spManager.mapController.SinglePlayerSetup(spManager.vehicle);
				spManager.vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
				spManager.vehicle.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}

		    MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.FlagMode, "Flags: ", _timeRemaining, _flagsCollected);
		}
	}
	
	public void RepositionFlag(bool colected = true)
	{
		// With colected false the flag only moves; ModeReset uses this to place a fresh flag
		// without scoring.
		if (colected)
		{		
			_flagsCollected++;
			// Each flag adds 20 seconds: at 5 seconds left, a pickup raises the time to 25.
			_timeRemaining += 20;
			_notifierTimer = 2f;
			
			MainUIControler.Instance.playScorePopUp(_flagInstance.transform, 1, 0);
			MainUIControler.Instance.TimeAwarded(20f);
		}
		
        var posInfo = spManager.mapController.GetFlagPos(ref flagPositionIndex);
		
		_flagInstance.transform.position = posInfo.position;
		_flagInstance.transform.rotation = posInfo.rotation;

        TargetArrow.Instance.ChangeTarget(_flagInstance.gameObject);
	}
	
	public void ModeReset()
	{
		// Store time
		_timeRemaining = maxTimeInSeconds;	
		_flagsCollected = 0;
		_notifierTimer = 0;
		
		// Reposition player
		spManager.mapController.SinglePlayerSetup(spManager.vehicle);

        TargetArrow.Instance.ChangeTarget(_flagInstance.gameObject);
		
		// Reposition Start
		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.FlagMode, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore("LEADERBOARD_ID_FLAGS"));
		// Runs before _initialised is set again, so the flag is placed before Update resumes
		// counting.
		RepositionFlag(false);
		_initialised = true;
	}
	
	public void ModeFinish()
	{
		// Award Cash
		SaveGameHandler.instance.IncrementMoney(_flagsCollected);
		
		// Save High Score
		SaveGameHandler.instance.SetScore("LEADERBOARD_ID_FLAGS", _flagsCollected, true, false);
		
		// Save local
		SaveGameHandler.instance.SaveLocal(true);
		
		// Send Score
		var finaltext = "YOU GOT " + _flagsCollected + " FLAGS.\nWANT TO TRY AGAIN?";
		
		// The status line is appended only when this ControlScript flag is false; the score report
		// below still runs whenever the local user is authenticated.
		if (!ControlScript.Instance.amazonVersion)
		{	
			finaltext += (Social.Active.localUser.authenticated) ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";
		}
		
		// Reports whatever GetScore returns after SetScore, not _flagsCollected directly.
		if (Social.Active.localUser.authenticated)
			Social.ReportScore(SaveGameHandler.instance.GetScore("LEADERBOARD_ID_FLAGS"), "LEADERBOARD_ID_FLAGS", (bool success) => { 
				// The callback adds a second line to the text that was already built.
				finaltext += success ? "\n\nScore updated" : "\n\nScore upload failed";
				MainUIControler.Instance.FinishSoloMode(SoloGameMode.FlagMode, ModeName, finaltext, true);});
		else
			MainUIControler.Instance.FinishSoloMode(SoloGameMode.FlagMode, ModeName, finaltext, false);
		
		// Clears the arrow target here and in ModeQuit, so ModeReset must point it at the flag
		// again.
		TargetArrow.Instance.RemoveTarget();
		
		// Mode is no longer active
		_initialised = false;
	}
	
	public void ShowScoreBoard()
	{
		GooglePlayManager.OpenLeaderBoard("LEADERBOARD_ID_FLAGS");
	}

    public string GetModeDescription()
    {
        return Description;
    }

    public string GetModeScore()
    {
        return "High Score: " + SaveGameHandler.instance.GetScore("LEADERBOARD_ID_FLAGS");
    }

    public string GetModeName()
    {
        return ModeName;
    }   

    public void ModeQuit()
    {
        TargetArrow.Instance.RemoveTarget();

        _initialised = false;
    }
}
