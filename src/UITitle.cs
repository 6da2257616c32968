public class UITitle : UIBase
{
    public override void Initialize()
    {
        m_isInitialized = true;
    }

    public override void Close()
    {
        gameObject.SetActive(false);
    }
}
