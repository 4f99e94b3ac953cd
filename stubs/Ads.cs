// Stand-in for the ad banner service: no ad is fetched or shown; it only prints what it would do.
using System;

public class TeldetixAli
{
    public enum TeldetixAdPostion { BottomCenter, TopRight, _TopCenter }

    public static void ShowAddBanner(TeldetixAdPostion position) => Console.WriteLine("banner shown at " + position);

    public static void HideAddBanner() => Console.WriteLine("banner hidden");
}

/// <summary>The same banner service under another name.</summary>
public class DorbeVan : TeldetixAli { }
