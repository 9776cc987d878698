/*
 * Holds the pinball UI references and a pool of ScorePopup labels. InitScoreNotifier uses the
 * labels in turn, so several popups can show at once.
 */
using UnityEngine;

public class PinballModeGUI : MonoBehaviour
{
	public GameObject inGameUI;
	public GameObject roundEndUI;
	public GameObject guiCam;
    public GameObject scoreboardButton;
	
	public UILabel turnsLeft;
	public UILabel bumpersHit;
	
	public UILabel finalScore;
	public UILabel highScore;

    public ScorePopup[] bumperValues;
	private int _scoreNotifier;

	// Use this for initialization
	private void Start () 
	{
		
	}
	
	// Update is called once per frame
	private void Update () 
	{
		
	}
	
	public void InitScoreNotifier(Transform pos, string value)
	{
		bumperValues[_scoreNotifier].TriggerScorePopup(pos, value, 0);
		
		// Wraps to 0 after the last popup: with 4 popups, the fifth call reuses the first.
		_scoreNotifier++;
		if (_scoreNotifier == bumperValues.Length) _scoreNotifier = 0;
	}
}
