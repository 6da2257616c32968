/// <summary>
/// Relies wholly on UIBase: hidden on close, never takes the back key.
/// </summary>
public class UITitle : UIBase { }
