/// <summary>
/// The player's progress.
/// </summary>
public class UserProperty
{
    /// <summary>
    /// The highest mode cleared; 2 until one is, so mode 3 is open.
    /// </summary>
    public int bestMode = 2;
}
