using UnityEngine;

/// <summary>
/// The single-player panels: the in-game one (name, time or turns, score, high score, messages) and
/// the result one.
/// </summary>
public class MainUIControler : MonoBehaviour
{
	public static MainUIControler Instance;

	public GameObject inGamePanel;
	public GameObject resultPanel;
	public GameObject leaderboardButton;

	public UILabel modeName;
	public UILabel timeLeft;
	public UILabel score;
	public UILabel highScore;
	public UILabel message;
	public UILabel timeBonus;
	public UILabel inAirScore;
	public UILabel resultText;

	public PinballModeGUI pinballGUI;

	private float _messageTime;
	private float _bonusTime;

	private void Awake()
	{
		Instance = this;
	}

	private void Update()
	{
		_messageTime -= Time.deltaTime;
		if (_messageTime <= 0)
			message.text = "";

		_bonusTime -= Time.deltaTime;
		if (_bonusTime <= 0)
			timeBonus.text = "";
	}

	/// <summary>
	/// maxTime is the number of turns in pinball; a highScore below 0 shows none.
	/// </summary>
	public void SetUpSoloGameMode(SoloGameMode mode, string name, float maxTime, int highScoreValue)
	{
		inGamePanel.SetActive(true);
		resultPanel.SetActive(false);

		modeName.text = name;
		score.text = "";
		timeLeft.text = (mode == SoloGameMode.PinballMode ? "Turns: " : "Time: ") + maxTime;
		highScore.text = highScoreValue < 0 ? "" : "High Score: " + highScoreValue;
	}

	public void UpdateSoloModeUI(SoloGameMode mode, string scoreText, float timeOrTurns, int scoreValue)
	{
		score.text = scoreText + scoreValue;
		// Pinball's turnsLeft does not count the turn being played.
		timeLeft.text = mode == SoloGameMode.PinballMode ? "Turns: " + (timeOrTurns + 1) : "Time: " + Mathf.CeilToInt(timeOrTurns);
	}

	public void TimeAwarded(float seconds)
	{
		timeBonus.text = "+" + seconds;
		_bonusTime = 2f;
	}

	public void SendUIMessage(string text, float seconds)
	{
		message.text = text;
		_messageTime = seconds;
	}

	/// <summary>
	/// Floats "+value" over pos from the pinball GUI's popup pool, which raises no popup by yAdjust.
	/// </summary>
	public void playScorePopUp(Transform pos, int value, float yAdjust)
	{
		pinballGUI.InitScoreNotifier(pos, "+" + value);
	}

	public void FinishSoloMode(SoloGameMode mode, string name, string text, bool sent)
	{
		inGamePanel.SetActive(false);
		resultPanel.SetActive(true);

		resultText.text = text;
		leaderboardButton.SetActive(sent);
	}

	public void UpdateInAirScore(float points, int multiplier, bool hide)
	{
		inAirScore.text = hide ? "" : (int)points + " x " + multiplier;
	}
}
