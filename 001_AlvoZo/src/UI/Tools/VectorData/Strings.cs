namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// The texts the layer schema form shows in a field's "function" column: the layer attribute a
    /// field serves as (LayerSchemaForm.GetFieldFunction).
    /// </summary>
    internal static class Strings
    {
        public const string AttributeId = "ID";
        public const string AttributeAction = "Action";
        public const string AttributeColor = "Color";
        public const string AttributeHeight = "Height";
        public const string AttributeLabel = "Label";
        public const string AttributeScale = "Scale";
        public const string AttributeSymbol = "Symbol";
    }
}
