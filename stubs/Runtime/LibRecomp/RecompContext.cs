// Stand-in for LibRecomp (not to be had): the processor state a recompiled routine works on.
namespace LibRecomp;

public sealed partial class RecompContext
{
    public uint R0, R1, R2, R3, R4, R5, R6, R7, R8, R9, R10, R11, R12, R13, R14, R15;

    /// <summary>The condition flags: negative, zero, carry and overflow.</summary>
    public bool N, Z, C, V;
}
