/// <summary>
/// Settings page; a panel over it blocks touch while another page is open on top.
/// </summary>
public class UISetting : UIBase
{
    public override void Initialize()
    {
        m_isInitialized = true;
    }

    public override void Close()
    {
        gameObject.SetActive(false);
    }

    public void SetTouchEnable(bool _isEnable)
    {
        transform.FindChild("TouchDisabledPanel").gameObject.SetActive(!_isEnable);
    }
}
