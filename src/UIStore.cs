/// <summary>
/// Keeps UIBase's behaviour as it is: close hides, back is declined.
/// </summary>
public class UIStore : UIBase { }
