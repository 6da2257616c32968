/// <summary>
/// Takes every UIBase default: closing hides it and the back key passes it by.
/// </summary>
public class UIExit : UIBase { }
