// Stand-in for the outside Android share plugin: instead of the phone's share sheet, it reports what it was handed.
using System;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        Console.WriteLine("share: " + title + " " + url);
    }
}
