// Stand-in for the obfuscation runtime's hidden-string classes that 010 (AlvoZo.PANOProcess)
// calls: Locale.lc[n] in the mesh converter, ProtectedValues in the MMO and AppliedStreetview
// panorama sources. It decodes nothing: a hidden string comes back as the number it was asked
// for, as text, and a hidden flag comes back false. There is no table and no decoder.

/// <summary>Hidden strings of AlvoZo.PANOProcess, read by number: <c>Locale.lc[n]</c>.</summary>
public static class Locale
{
    public static readonly HiddenStringList lc = new HiddenStringList();

    /// <summary>The indexer that <see cref="lc"/> is read through.</summary>
    public sealed class HiddenStringList
    {
        public string this[int n] => n.ToString();
    }
}

/// <summary>Hidden strings and flags of AlvoZo.PANOProcess.</summary>
public static class ProtectedValues
{
    public static string GetString(int n) => n.ToString();

    public static bool GetBool(int n) => false;
}
