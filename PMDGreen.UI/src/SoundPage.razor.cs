using System;
using Socotra;

namespace PMDGreen.UI;

/// <summary>
/// Page controlling the various volume levels.
/// </summary>
public partial class SoundPage : SettingsPage
{
    /// <summary>
    /// Including both volumes means changing either setting alters the hash.
    /// </summary>
    protected override int BuildHash() => HashCode.Combine(Description, Settings.Volume, Settings.MusicVolume);
}
