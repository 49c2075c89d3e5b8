// Stand-in for the numbered text table behind AlvoZo.Shared.TextManager.GetText(n) (004's
// MeasurementSettings): the table is not in the code, so, as with the hidden strings, the text
// comes back as the number it was asked for. There is no table and no decoder.
namespace AlvoZo.Shared
{
    /// <summary>Numbered texts.</summary>
    public static class TextManager
    {
        public static string GetText(int n) => n.ToString();
    }
}
