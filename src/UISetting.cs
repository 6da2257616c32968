/// <summary>
/// Settings page; a panel over it blocks touch while another page is open on top.
/// </summary>
public class UISetting : UIBase
{
    public void SetTouchEnable(bool _isEnable)
    {
        transform.FindChild("TouchDisabledPanel").gameObject.SetActive(!_isEnable);
    }
}
