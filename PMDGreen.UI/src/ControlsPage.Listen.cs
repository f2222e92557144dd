using Socotra;

namespace PMDGreen.UI;

public partial class ControlsPage
{
    // Listens on the device shown for the next key or button, which Bind puts in the slot.
    private void Listen(Row row, int slot)
    {
        StopListening();
        _listening = (row, slot);
        (_keyboard ? Input.Keyboard : Input.Gamepad).Listen(name => Bind(row, slot, name));
    }
}
