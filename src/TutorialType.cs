/// <summary>
/// Names the tutorial steps: slide, jump, turn, tilt and collect treasure.
/// </summary>
public enum TutorialType {
  slide,
  jump,
  turn,
  tilt,
  collectTreasure
}
