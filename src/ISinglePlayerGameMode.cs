/// <summary>
/// What every single-player mode offers the manager and the UI.
/// </summary>
public interface ISinglePlayerGameMode
{
	bool IsActive();
	void InitialiseMode();
	void ModeReset();
	void ModeFinish();
	void ShowScoreBoard();
	string GetModeDescription();
	string GetModeScore();
	string GetModeName();
	void ModeQuit();
}
