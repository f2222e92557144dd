// Stand-in for LibRecomp (not to be had): the bus units some routines give ROMFetch's last two counts as.
namespace LibRecomp;

/// <summary>Each stands for the count it puts in its place of ROMFetch: no access, or one sequential access.</summary>
public static class BusUnit
{
    public const uint None = 0;
    public const uint ROM1_Seq = 1;
}
