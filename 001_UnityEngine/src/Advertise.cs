/// <summary>
/// The ad wrapper of the minesweeper screens. It hands every ad on to the program's Advertising
/// (the TGSDK ad SDK, set up with the main home system); the callback gets whether the ad was
/// watched to its end. An interstitial ad is shown the same way. There is no banner or rating
/// prompt here, so those calls do nothing.
/// </summary>
public class Advertise : Singleton<Advertise>
{
    public void ShowVideoAd(AdScene adScene, System.Action<bool> onFinished)
    {
        ShowAd(adScene, onFinished);
    }

    public void ShowInterAd(AdScene adScene, System.Action<bool> onFinished)
    {
        ShowAd(adScene, onFinished);
    }

    public void ShowAppRating()
    {
    }

    public void HideBannerAd()
    {
    }

    void ShowAd(AdScene adScene, System.Action<bool> onFinished)
    {
        UnitySingleton<Advertising>.Instance.ShowAD(adScene, onFinished, adScene.ToString());
    }
}
