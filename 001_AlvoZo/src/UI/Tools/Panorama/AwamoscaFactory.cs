namespace AlvoZo.UI.Tools.Panorama
{
    /// <summary>
    /// The names of the panorama tool's spatial databases: the positions database that the engine writes
    /// (SavePanoramaMetadataToSpatialDb) with its table and columns, and the extra panoramas' database.
    /// </summary>
    internal static class AwamoscaFactory
    {
        /// <summary>The panorama category, the prefix of the categories the tool answers for.</summary>
        public const string STR_CATEGORY = AlvoZo.NET.AlvoZoNET.FC_PANORAMA_EXTRA;

        /// <summary>The merged (duorama) positions database; a target of this name is exported merged.</summary>
        public const string STR_AWAMOSCA_DB_FOTOS = "fotos.sqlite";
        public const string STR_AWAMOSCA_TBL_FOTOS = "fotos";
        public const string STR_FLD_IDFOTOS = "IdFotos";
        public const string STR_FLD_GEOMETRY = "Geometry";
        public const string STR_FLD_VISIBLE = "Visible";

        /// <summary>The extra panoramas' database and table (Constants.cstrFileExtraPanoramas/cstrExtraPanoramaTable), labelled by id.</summary>
        public const string STR_AWAMOSCA_DB_ZEBRE = Constants.cstrFileExtraPanoramas;
        public const string STR_AWAMOSCA_TBL_ZEBRE = Constants.cstrExtraPanoramaTable;
        public const string STR_FLD_NUMBER = Constants.cstrId;
    }

    /// <summary>The file names of the panorama positions databases (the merged one is AwamoscaFactory's).</summary>
    internal static class ProjectSpatialDatabase
    {
        public const string PANORAMAS = "panoramas.sqlite";
        public const string PANORAMAS_MERGED = AwamoscaFactory.STR_AWAMOSCA_DB_FOTOS;
    }

    /// <summary>The start switches that keep the panorama positions unmerged (AlvoZoNET.ARG_HOTSPOTEDIT*).</summary>
    internal static class ApplicationArguments
    {
        public const string TAPE_TYPE = AlvoZo.NET.AlvoZoNET.ARG_HOTSPOTEDIT;
        public const string TAPE_TYPE_PREFIX = AlvoZo.NET.AlvoZoNET.ARG_HOTSPOTEDIT_EXTRA;
    }

    /// <summary>What the (lower-cased) camera names of a duorama's front and rear images contain.</summary>
    internal static class TemplateProject
    {
        public const string PANORAMA_FRONT_IMAGE_CONTAINS = "front";
        public const string PANORAMA_REAR_IMAGE_CONTAINS = "rear";
    }

    /// <summary>The column of the panorama grid that holds a panorama's index.</summary>
    internal static class PanoramaSettingsBuilder
    {
        public const string SETTING_ID = "Original.Id";
    }

    /// <summary>The columns of the extra panoramas' table that the tool reads.</summary>
    internal static class AttributeFields
    {
        public const string NNOTES = "notes";
    }
}
