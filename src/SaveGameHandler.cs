using UnityEngine;

/// <summary>
/// Best scores under their leaderboard ids, and the coins under "Money", kept in PlayerPrefs.
/// </summary>
public class SaveGameHandler : MonoBehaviour
{
	public static SaveGameHandler instance;

	private void Awake()
	{
		instance = this;
	}

	public int GetScore(string board)
	{
		return PlayerPrefs.GetInt(board, 0);
	}

	public void SetScore(string board, int score, bool onlyIfHigher, bool report)
	{
		if (onlyIfHigher && score <= GetScore(board))
			return;

		PlayerPrefs.SetInt(board, score);

		if (report && Social.Active.localUser.authenticated)
			Social.ReportScore(score, board, (bool success) => { });
	}

	public void IncrementMoney(int amount)
	{
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + amount);
	}

	public void SaveLocal(bool saveNow)
	{
		PlayerPrefs.Save();
	}
}
