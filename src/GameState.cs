/// <summary>
/// Lists the game's phases: initing, normal play, idle, dead, paused and level end.
/// </summary>
public enum GameState {
  initing,
  normal,
  idle,
  dead,
  pause,
  levelEnd
}
