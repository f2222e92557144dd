// Stand-in for AGBModern (not to be had): the sound output; the console's sound is not played, the program's levels are kept.
namespace AGBModern;

public static class Sound
{
    /// <summary>The overall level in percent (0-100), from the settings' Volume.</summary>
    public static int Volume { get; set; } = 100;

    /// <summary>The music's level in percent (0-100), from the settings' MusicVolume.</summary>
    public static int MusicVolume { get; set; } = 100;
}
