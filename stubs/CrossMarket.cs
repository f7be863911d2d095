// Stand-in for the cross-promotion plug-in: it has no banner to draw and logs when it hides it.
using UnityEngine;

public static class CrossMarket
{
    static bool shown = true;

    public static void Hide()
    {
        if (shown)
            Debug.Log("CrossMarket banner hidden");
        shown = false;
    }
}
