/// <summary>
/// Adds nothing to UIBase: it hides on close and ignores back.
/// </summary>
public class UIResult : UIBase { }
