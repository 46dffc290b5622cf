using System;

public static class Interop
{
    /// <summary>
    /// Called when advertising should be enabled.
    /// </summary>
    public static event EventHandler AdDuplexEnabled;

    /// <summary>
    /// Called when advertising should be disabled.
    /// </summary>
    public static event EventHandler AdDuplexDisabled;

    public static void DisableAdDuplex()
    {
        if (AdDuplexDisabled != null)
            AdDuplexDisabled(null, null);
    }

    public static void EnableAdDuplex()
    {
        if (AdDuplexEnabled != null)
            AdDuplexEnabled(null, null);
    }
}
