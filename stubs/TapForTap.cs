// Stand-in for the Tap for Tap ad plug-in: it shows no ad and prints each call it gets.
using System;

public enum TapForTapVerticalAlignment {
    top
}

public enum TapForTapHorizontalAlignment {
    center
}

public static class TapForTap {
    public static void CreateAdView(TapForTapVerticalAlignment vertical, TapForTapHorizontalAlignment horizontal)
    {
        Console.WriteLine("TapForTap.CreateAdView " + vertical + " " + horizontal);
    }

    public static void RemoveAdView()
    {
        Console.WriteLine("TapForTap.RemoveAdView");
    }

    public static void PrepareInterstitial()
    {
        Console.WriteLine("TapForTap.PrepareInterstitial");
    }

    public static void ShowInterstitial()
    {
        Console.WriteLine("TapForTap.ShowInterstitial");
    }
}
