// Stand-in for AGBModern (not to be had): I/O registers and save memory as plain storage.
namespace AGBModern;

public sealed partial class Memory
{
    private static partial uint ReadIO(uint offset, uint stored, int size) => stored;

    private static partial bool WriteIO(uint offset, uint value, int size) => true;

    private static partial byte SaveRead(uint offset) => SaveData[offset];

    private static partial void SaveWrite(uint offset, byte value) => SaveData[offset] = value;
}
