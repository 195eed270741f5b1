/// <summary>
/// Anything that tactileDetection hands a touch to.
/// </summary>
public interface ITouchable
{
    void OnTouch();
}
