using System.IO;

namespace Shared.CCF3
{
    /// <summary>
    /// The textures of one terrain tile or building segment (.cct): Int32 texture count, then for
    /// each texture Int64 offset (from the start of this variant's data) and Int64 length, then
    /// the image files (JPEG, PNG or DDS) as they are.
    /// </summary>
    public class CCT
    {
        /// <summary>
        /// What comes before the tile index in a terrain tile texture's name ("&lt;block&gt;/&lt;letter&gt;x_y"):
        /// nothing, as the previews read the tile index back from that name.
        /// </summary>
        public const string strBlockTileLetter = "";

        #region fields
        private readonly long _lOffsetAbsTileStart;
        private readonly long[] _offsets;
        private readonly long[] _lengths;
        #endregion

        #region constructors
        /// <summary>
        /// Reads the texture table; offsetAbsTileStart is where this variant's data begins in the
        /// whole (unzipped) file, so texture positions can be given against that file.
        /// </summary>
        public CCT(Stream stream, long offsetAbsTileStart)
        {
            _lOffsetAbsTileStart = offsetAbsTileStart;
            BinaryReader br = new BinaryReader(stream);
            TextureCount = br.ReadInt32();
            if (TextureCount < 0)
                throw new InvalidDataException("Invalid CCT texture count " + TextureCount);
            _offsets = new long[TextureCount];
            _lengths = new long[TextureCount];
            for (int i = 0; i < TextureCount; i++)
            {
                _offsets[i] = br.ReadInt64();
                _lengths[i] = br.ReadInt64();
                if (_offsets[i] < 0 || _lengths[i] < 0 || _offsets[i] + _lengths[i] > stream.Length)
                    throw new InvalidDataException("CCT texture " + i + " lies outside its variant");
            }
        }
        #endregion

        #region properties
        public int TextureCount { get; private set; }
        #endregion

        #region methods
        /// <summary>
        /// Position and length of a texture's image in the whole (unzipped) file.
        /// </summary>
        public void GetAbsolutTexturePosition(int iTexture, out long pos, out long length)
        {
            pos = _lOffsetAbsTileStart + _offsets[iTexture];
            length = _lengths[iTexture];
        }
        #endregion
    }
}
