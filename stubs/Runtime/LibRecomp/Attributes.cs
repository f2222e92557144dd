// Stand-in for LibRecomp (not to be had): the attribute that states where in the game's binary a routine was recompiled from.
namespace LibRecomp.Attributes;

/// <summary>Marks a recompiled routine with the binary it came from and its address there.</summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class RecompiledFunctionAttribute(string binary, uint address) : Attribute
{
    public string Binary { get; } = binary;
    public uint Address { get; } = address;
}
