/// <summary>
/// Indexes TimelineManager's timeline list; values past its end play the last timeline.
/// </summary>
public enum Cutscene
{
    Intro,
    Outro,
    Ending
}
