/// <summary>
/// Names the single-player modes; MainUIControler shows turns for PinballMode, time otherwise.
/// </summary>
public enum SoloGameMode
{
	FreeRoam,
	FlagMode,
	Bowling,
	StuntMode,
	PinballMode
}
