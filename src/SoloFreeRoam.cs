/*
 * Free-roam mode with no timer, score or leaderboard. InitialiseMode sets up the solo UI and marks
 * the mode active. ModeReset only returns the vehicle to the start, and ModeFinish and ModeQuit
 * just clear the active flag.
 */
using UnityEngine;

public class SoloFreeRoam : MonoBehaviour, ISinglePlayerGameMode 
{
	private SinglePlayerManager spManager;
	private bool _initialised;
	
	[TextArea(3, 10)]
	[SerializeField]
	private string Description = "This is a mode";
	
	[SerializeField]
	private string ModeName = "NameMOde";
	
	// Use this for initialization
	public void InitialiseMode () 
	{
		spManager = GetComponent<SinglePlayerManager>();
		Debug.Log("Solo Free Roam Mode Initialised");
		
		_initialised = true;
		
		// Passes 60 and -1 where the other modes pass their time limit and saved high score.
		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.FreeRoam, ModeName, 60f, -1);
	}

	public bool IsActive()
	{
		return _initialised;
	}
	
	public void ModeReset()
	{
		Debug.Log("Mode Reset");
		// Reposition Start
		spManager.mapController.SinglePlayerSetup(spManager.vehicle);
	}
	
	public void ModeFinish()
	{
		// Mode is no longer active
		_initialised = false;
	}
	
	public void ShowScoreBoard()
	{
	}

    public string GetModeDescription()
    {
        return Description;
    }

    public string GetModeScore()
    {
        return string.Empty;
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
