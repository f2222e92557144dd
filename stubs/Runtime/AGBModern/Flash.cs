// Stand-in for AGBModern (not to be had): the 128 KiB flash save chip at 0x0E000000 and its commands, kept in a file.
namespace AGBModern;

public sealed partial class Memory
{
    /// <summary>The chip's maker and device codes, as its ID mode reads them at offsets 0 and 1.</summary>
    const byte Maker = 0xC2, Device = 0x09;

    static FileStream saveFile;
    static int bank, step, command;
    static bool idMode, erasing;

    /// <summary>Reads the save file into the flash (an erased chip where there is none) and writes each change back to it.</summary>
    public static void LoadSave(string path)
    {
        CloseSave();
        Array.Fill(SaveData, (byte)0xFF);
        saveFile = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        saveFile.ReadAtLeast(SaveData, SaveData.Length, throwOnEndOfStream: false);
        if (saveFile.Length < SaveData.Length) Persist(0, SaveData.Length);
        bank = step = command = 0;
        idMode = erasing = false;
    }

    public static void CloseSave()
    {
        saveFile?.Dispose();
        saveFile = null;
    }

    static void Persist(int start, int count)
    {
        if (saveFile == null) return;
        saveFile.Position = start;
        saveFile.Write(SaveData, start, count);
        saveFile.Flush();
    }

    private static partial byte SaveRead(uint offset) =>
        idMode && offset < 2 ? (offset == 0 ? Maker : Device) : SaveData[bank * 0x10000 + offset];

    /// <summary>
    /// Commands come as 0xAA to 0x5555, 0x55 to 0x2AAA, then the command to 0x5555: 0x90 ID mode,
    /// 0xF0 leave it, 0x80 erase (then 0x10 the chip, or 0x30 to a 4 KiB sector), 0xA0 program
    /// the next byte written, 0xB0 choose the bank with the next byte written to 0.
    /// </summary>
    private static partial void SaveWrite(uint offset, byte value)
    {
        int at = bank * 0x10000 + (int)offset;
        if (command == 0xA0)
        {
            command = 0;
            SaveData[at] &= value; // programming only clears bits
            Persist(at, 1);
            return;
        }
        if (command == 0xB0 && offset == 0)
        {
            command = 0;
            bank = value & 1;
            return;
        }
        if (step == 0 && offset == 0x5555 && value == 0xAA) { step = 1; return; }
        if (step == 1 && offset == 0x2AAA && value == 0x55) { step = 2; return; }
        bool commanded = step == 2;
        step = 0;
        if (!commanded) return;
        if (erasing && value == 0x30)
        {
            Array.Fill(SaveData, (byte)0xFF, at & ~0xFFF, 0x1000);
            Persist(at & ~0xFFF, 0x1000);
        }
        else if (erasing && value == 0x10 && offset == 0x5555)
        {
            Array.Fill(SaveData, (byte)0xFF);
            Persist(0, SaveData.Length);
        }
        else if (offset == 0x5555)
        {
            if (value == 0x90) idMode = true;
            else if (value == 0xF0) idMode = false;
            command = value;
        }
        erasing = commanded && offset == 0x5555 && value == 0x80;
    }
}
