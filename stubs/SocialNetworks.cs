// Stand-in for the social sharing plug-in: it logs the title and link it would share.
using UnityEngine;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        Debug.Log("Share: " + title + " " + url);
    }
}
