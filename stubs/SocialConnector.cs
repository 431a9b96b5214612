/*
 * Stand-in for SocialConnector, the plug-in that opens the phone's share sheet, which is not
 * rebuilt: sharing prints the text, the URL and the image path where one is given.
 */
using System;

public static class SocialConnector
{
    public static void Share(string text, string url, string imagePath = null)
    {
        Console.WriteLine("share " + text + " " + url + (imagePath == null ? "" : " " + imagePath));
    }
}
