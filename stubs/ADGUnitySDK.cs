/*
 * Stand-in for ADGUnitySDK, the banner-ad service's Unity plug-in, which is not rebuilt: setting
 * up the ads prints a line instead of showing a banner.
 */
using System;

public static class ADGUnitySDK
{
    public static void initADG()
    {
        Console.WriteLine("ads initADG");
    }
}
