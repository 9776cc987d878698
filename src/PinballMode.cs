/*
 * Runs the pinball solo mode. InitialiseMode or ModeReset sets the turns, score and bumper list.
 * PinballColliders report bumper hits to TriggerBumperScore and resetter triggers to NewTurn, and
 * NewTurn with no turns left calls ModeFinish. ModeFinish pays coins, saves the score and, when
 * signed in, reports it before showing the end screen.
 */
using UnityEngine;

public class PinballMode : MonoBehaviour, ISinglePlayerGameMode
{
	[HideInInspector] public SinglePlayerManager spManager;
	
	public int maxTurns = 3;
	public int turnsLeft;
	public int bumperScore;
	public PinballColliders[] bumpers;
	
	private bool _initialised;
	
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

        // Fills boost and sets its fill rate to zero for the mode; NewTurn refills boost at every
        // turn.
        spManager.vehicle.GetComponent<VehicleParent>().boost = 1;
	    spManager.vehicle.GetComponent<VehicleParent>().boostFillRate = 0;

		// The current ball counts as one turn: with maxTurns 3, turnsLeft starts at 2, and the
		// third NewTurn call finishes the mode.
		turnsLeft = maxTurns - 1;

		bumpers = GameObject.Find("Bumpers").GetComponentsInChildren<PinballColliders>();		
		
		_initialised = true;

		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.PinballMode, ModeName, maxTurns, SaveGameHandler.instance.GetScore("LEADERBOARD_ID_PINBALL"));
		bumperScore = 0;
	}

	public void NewTurn()
	{
		Physics.solverIterationCount = 1;
		// Stops the vehicle before it is either repositioned for the next turn or the mode
		// finishes.
		spManager.vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
		spManager.vehicle.GetComponent<VehicleParent>().boost = 1;
		spManager.vehicle.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

		if (turnsLeft > 0)
		{
            turnsLeft--;
			// Bumpers are cleared every turn, so hit counts and awards restart at 25 for each
			// ball.
			ResetAllBumpers();
            spManager.mapController.SinglePlayerSetup(spManager.vehicle);

		    MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.PinballMode, "Score: ", turnsLeft, bumperScore);
		}
		else
		{		
			ModeFinish();
		}
	}

	public void ModeReset()
	{
		// Reuses the spManager and bumpers found by InitialiseMode, so InitialiseMode must have
		// run first.
		_initialised = true;
		bumperScore = 0;
		
		// Reposition Start
		spManager.mapController.SinglePlayerSetup(spManager.vehicle);
	    turnsLeft = maxTurns - 1;
		ResetAllBumpers();
		
		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.PinballMode, ModeName, maxTurns, SaveGameHandler.instance.GetScore("LEADERBOARD_ID_PINBALL"));
		MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.PinballMode, "Score: ", turnsLeft, bumperScore);
	}
	
	public void ResetAllBumpers()
	{
		for (int i = 0; i < bumpers.Length; i++ )
		{
			bumpers[i].ResetBumper();
		}
	}

	public void TriggerBumperScore(Transform pos, int value)
	{
		// Hits after ModeFinish or ModeQuit are ignored because _initialised is false then.
		if (_initialised)
		{
			bumperScore += value;
			
			MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.PinballMode, "Score: ", turnsLeft, bumperScore);
			MainUIControler.Instance.playScorePopUp(pos,value,0);
		}
	}
	
	public void ModeFinish()
	{
		_initialised = false;

		// Pays one coin per 100 points, truncated: 375 points give 3 coins.
		SaveGameHandler.instance.IncrementMoney((int)(bumperScore*0.01f));
	    SaveGameHandler.instance.SetScore("LEADERBOARD_ID_PINBALL", bumperScore, true, false);
        SaveGameHandler.instance.SaveLocal(true);
		
		var finaltext = "YOU GOT " + bumperScore + " POINTS.\nWANT TO TRY AGAIN?";

        if (!ControlScript.Instance.amazonVersion)
        {
            finaltext += (Social.Active.localUser.authenticated) ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";
        }

        if (Social.Active.localUser.authenticated)
            Social.ReportScore(SaveGameHandler.instance.GetScore("LEADERBOARD_ID_PINBALL"), "LEADERBOARD_ID_PINBALL", (bool success) =>
            {
                // The callback rebuilds the whole text, replacing the upload or sign-in line with
                // the upload result.
                finaltext = "YOU GOT " + bumperScore + " POINTS.\nWANT TO TRY AGAIN?\n\n" + (success ? "Score updated" : "Score upload failed");
                MainUIControler.Instance.FinishSoloMode(SoloGameMode.PinballMode, ModeName, finaltext, true);
            });
        else
            MainUIControler.Instance.FinishSoloMode(SoloGameMode.PinballMode, ModeName, finaltext, false);
    }
	
	public void ShowScoreBoard()
	{
		GooglePlayManager.OpenLeaderBoard("LEADERBOARD_ID_PINBALL");
	}

    public string GetModeDescription()
    {
        return Description;
    }

    public string GetModeScore()
    {
        return "High Score: " + SaveGameHandler.instance.GetScore("LEADERBOARD_ID_PINBALL");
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
