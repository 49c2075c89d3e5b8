/*
 * Keeps atlases in one list per format index. Insert puts each texture into the first atlas of its
 * format list that accepts it, or starts a new atlas, numbering atlases across all formats.
 * FinalizeAndWriteToDisk shrinks, fills, writes and disposes each atlas in turn and clears the
 * lists, and its finally block disposes atlases still listed after an early return or exception.
 */
using System;
using System.Collections.Generic;
using Tao.DevIl;
using MELLAZO.AtlasGeneratorDevIL.XML;

namespace MELLAZO.AtlasGeneratorDevIL
{
    class AtlasContainer : IDisposable
    {
		private readonly List<List<Atlas2D>> m_listAtlases;
        private readonly AtlasOptions m_atlasOptions;
        private int m_iTotalNumAtlases;

        internal AtlasContainer(AtlasOptions options, int iNumFormats)
        {
            m_iTotalNumAtlases = 0;
            m_atlasOptions = options;
            m_listAtlases = new List<List<Atlas2D>>();
            for (int f = 0; f < iNumFormats; f++)
                m_listAtlases.Add(new List<Atlas2D>());
        }

        public void Insert(int i, List<Texture2D> listTextures)
        {
			int iTotalPixels = 0;
			foreach(Texture2D texture in listTextures)
				iTotalPixels += texture.NumTexels;
		
			// Remaining texels include the current texture and drop after each one: for textures
			// of 100 and 50 texels the calls get 150/150, then 150/50.
			int iRemainingPixels = iTotalPixels;

		    foreach (Texture2D texture in listTextures)
			{
				bool bInserted = false;

		        List<Atlas2D> formatAtlases  = m_listAtlases[i];

                foreach (Atlas2D candidate in formatAtlases)
				{	
					// The assignment keeps the last candidate's answer, so bInserted is false only
					// when no atlas took the texture.
					if (bInserted = candidate.Insert(texture, iTotalPixels, iRemainingPixels))
					{	
						break;
					}
				}

				// we couldn't added, create a new atlas at the end
				if (!bInserted)
				{ 
					// The id is the number of atlases made so far over all formats; the
					// constructor inserts the texture itself or throws.
					Atlas2D atlas = new Atlas2D(m_atlasOptions, texture, m_iTotalNumAtlases);
                    m_listAtlases[i].Add(atlas);
					m_iTotalNumAtlases++;
				}										
			
				// decrement number of pixels remaining
				iRemainingPixels -= texture.NumTexels;
			}	
		}

        public bool FinalizeAndWriteToDisk(AtlasOptions options)
        {
		    try
            {
                foreach (List<Atlas2D> atlasVector in m_listAtlases)
                {
                    foreach (Atlas2D atlas in atlasVector)
                    {
                        atlas.Shrink();
                        atlas.CopyImageData(options);
                        if (!atlas.WriteToDisk()) return false;
                        atlas.Dispose();
                    }
                    atlasVector.Clear();
                }
                m_listAtlases.Clear();
            }
		    finally
		    {
                foreach (List<Atlas2D> atlasVector in m_listAtlases)
                {
                    foreach (Atlas2D atlas in atlasVector)
                    {
                        atlas.Dispose();
                    }
                }
            }
            return true;
        }


        public void Dispose()
        {
            foreach (List<Atlas2D> atlasVector in m_listAtlases)
            {
                foreach (Atlas2D atlas in atlasVector) atlas.Dispose();
                atlasVector.Clear();
            }
            m_listAtlases.Clear();
        }
    }
}
