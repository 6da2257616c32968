/// <summary>
/// What UIManager asks of every screen it keeps.
/// </summary>
public interface IUI
{
    void Close();
    bool OnBackPressed();
    int GetDepth();
    void BackClose();
}
