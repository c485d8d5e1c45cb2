/// <summary>
/// Callbacks for entering and leaving view, and for showing or hiding data at an index.
/// </summary>
public interface IMovableItem
{
    void OnEnterView();
    void OnExitView();
    void ShowHideData(bool show, int index);
}
