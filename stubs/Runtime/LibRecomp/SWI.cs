// Stand-in for LibRecomp (not to be had): the BIOS calls the routines make.
namespace LibRecomp;

public static partial class Recomp
{
    public static void SWI(RecompContext ctx, uint number) =>
        throw new RecompError("SWI", number, number, $"BIOS call 0x{number:X2} is not handled");
}
