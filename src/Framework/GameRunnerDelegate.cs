/// <summary>
/// A GameRunner callback; t is the seconds since the previous call (or since Start).
/// </summary>
public delegate void GameRunnerDelegate(float t);
