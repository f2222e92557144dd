// Stand-in for AGBModern (not to be had): the keypad, KEYINPUT at 0x04000130 set from the host's pressed buttons.
namespace AGBModern;

public static class Keypad
{
    /// <summary>Sets the buttons pressed now into KEYINPUT, where a 0 bit is a pressed button.</summary>
    public static void SetPressed(IEnumerable<Buttons> pressed)
    {
        int keys = 0x3FF;
        foreach (var button in pressed) keys &= ~(1 << (int)button);
        Memory.SetIOReg(0x130, (ushort)keys);
    }

    /// <summary>KEYCNT (0x04000132) asks for an interrupt and its keys are pressed: any of them, or all with bit 15.</summary>
    internal static bool InterruptCondition
    {
        get
        {
            int control = Memory.IOReg(0x132), keys = control & 0x3FF, pressed = ~Memory.IOReg(0x130) & keys;
            return (control & 0x4000) != 0 && keys != 0 && ((control & 0x8000) != 0 ? pressed == keys : pressed != 0);
        }
    }

    /// <summary>Requests the keypad interrupt while its condition holds; looked at once a frame.</summary>
    internal static void Check()
    {
        if (InterruptCondition) Interrupts.Request(1 << 12);
    }
}
