// Stand-in for the Chartboost SDK: the location type that its interstitial callbacks carry.
namespace ChartboostSDK
{
    public class CBLocation { }
}
