/*
 * Holds the player's UserProperty on the singleton, starting with bestMode 2.
 */
using SuperAwesome.Library.Unity;

public class UserManager : TMonoSingleton<UserManager>
{
    public UserProperty userProperty = new UserProperty();
}
