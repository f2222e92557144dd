namespace PMDGreen.UI;

/// <summary>The settings screen's tabs, in their order.</summary>
public enum ConfigTab { General, Controls, Display, Sound, Mods }
