// Stand-in for AGBModern (not to be had): the console's memory map, held in real storage.
namespace AGBModern;

public sealed partial class Memory
{
    public static readonly byte[] BIOS = new byte[0x4000];
    public static readonly byte[] EWRAM = new byte[0x40000];
    public static readonly byte[] IWRAM = new byte[0x8000];
    public static readonly byte[] IO = new byte[0x400];
    public static readonly byte[] Palette = new byte[0x400];
    public static readonly byte[] VRAM = new byte[0x18000];
    public static readonly byte[] OAM = new byte[0x400];
    /// <summary>The flash save memory: two banks of 64 KiB, of which one shows at 0x0E000000.</summary>
    public static readonly byte[] SaveData = new byte[0x20000];

    /// <summary>The cartridge ROM, up to 32 MiB; empty until a game is loaded.</summary>
    public static byte[] ROM = [];

    /// <summary>Puts a ROM image at 0x08000000.</summary>
    public static void LoadROM(byte[] rom) => ROM = rom;

    /// <summary>
    /// Finds the storage behind an address and the offset in it; null where nothing is mapped.
    /// Work RAM repeats through its 16 MiB region, the ROM through 0x0A000000 and 0x0C000000.
    /// </summary>
    static byte[] Map(uint address, out uint offset)
    {
        switch (address >> 24)
        {
            case 0x0: offset = address; return address < 0x4000 ? BIOS : null;
            case 0x2: offset = address & 0x3FFFF; return EWRAM;
            case 0x3: offset = address & 0x7FFF; return IWRAM;
            case 0x4: offset = address & 0xFFFFFF; return offset < 0x400 ? IO : null;
            case 0x5: offset = address & 0x3FF; return Palette;
            case 0x6:
                offset = address & 0x1FFFF;
                if (offset >= 0x18000) offset -= 0x8000;
                return VRAM;
            case 0x7: offset = address & 0x3FF; return OAM;
            case 0x8: case 0x9: case 0xA: case 0xB: case 0xC: case 0xD:
                offset = address & 0x1FFFFFF;
                return offset < ROM.Length ? ROM : null;
            case 0xE: case 0xF: offset = address & 0xFFFF; return SaveData;
            default: offset = 0; return null;
        }
    }

    static uint Read(uint address, int size, uint openBus)
    {
        var area = Map(address, out var offset);
        if (area == null) return openBus;
        if (area == SaveData) return SaveRead(offset) * 0x01010101u; // an 8-bit bus
        uint value = 0;
        for (int i = 0; i < size && offset + i < area.Length; i++)
            value |= (uint)area[offset + i] << (8 * i);
        if (area == IO) value = ReadIO(offset, value, size);
        return value;
    }

    static void Write(uint address, uint value, int size)
    {
        var area = Map(address, out var offset);
        if (area == null || area == ROM || area == BIOS) return;
        if (area == SaveData) { SaveWrite(offset, (byte)value); return; }
        if (size == 1 && (area == Palette || area == VRAM)) { value *= 0x0101; size = 2; offset &= ~1u; }
        else if (size == 1 && area == OAM) return;
        if (area == IO && !WriteIO(offset, value, size)) return;
        for (int i = 0; i < size; i++)
            area[offset + i] = (byte)(value >> (8 * i));
    }

    /// <summary>A read of an I/O register; the hardware parts change what it returns.</summary>
    private static partial uint ReadIO(uint offset, uint stored, int size);

    /// <summary>A write to an I/O register; false when the hardware took it and nothing is stored.</summary>
    private static partial bool WriteIO(uint offset, uint value, int size);

    private static partial byte SaveRead(uint offset);

    private static partial void SaveWrite(uint offset, byte value);

    public static byte Read8(uint address, uint openBus = 0) =>
        (byte)(Read(address, 1, openBus >> (int)(8 * (address & 3))));

    public static ushort Read16(uint address, uint openBus = 0) =>
        (ushort)Read(address & ~1u, 2, openBus >> (int)(8 * (address & 2)));

    public static uint Read32(uint address, uint openBus = 0) => Read(address & ~3u, 4, openBus);

    public static void Write8(uint address, byte value) => Write(address, value, 1);

    public static void Write16(uint address, ushort value) => Write(address & ~1u, value, 2);

    public static void Write32(uint address, uint value) => Write(address & ~3u, value, 4);
}
