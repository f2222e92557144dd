// Stand-in for LibRecomp (not to be had): the routines known by their address, for indirect jumps.
namespace LibRecomp;

public sealed class JumpTable
{
    readonly Dictionary<uint, Action<RecompContext>> routines = [];

    /// <summary>Registers a routine under its address; the Thumb bit is ignored.</summary>
    public void Register(uint address, Action<RecompContext> routine) => routines[address & ~1u] = routine;

    public bool TryGet(uint address, out Action<RecompContext> routine) => routines.TryGetValue(address & ~1u, out routine);

    /// <summary>The addresses that have a routine.</summary>
    public IEnumerable<uint> Addresses => routines.Keys;

    public void Clear() => routines.Clear();
}
