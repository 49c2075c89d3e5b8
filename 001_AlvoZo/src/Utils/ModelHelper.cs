/*
 * Reads an image number from a binary metadata file and finds a 3D model by walking up from the
 * file's folder. The file may start with a 7-character FrmInfo block that is skipped, and the
 * image number is the second int of the data after it. The search begins in the parent of the
 * file's folder and stops at the first folder holding a .3mf or, failing that, a .obj file. The
 * ref arguments change only when a model is found.
 */
namespace AlvoZo.Utils
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;

    public static class ModelHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetModelFromImageMetadata(string strMeta, ref string strModel, ref int iImage)
        {
            bool bOk = false;
            int iNewImage = -1;
            string strNewModel = null;
            try
            {
                if (File.Exists(strMeta))
                {
                    using (FileStream imgFileStream = new FileStream(strMeta, FileMode.Open))
                    {
                        using (BinaryReader imgFileReader = new BinaryReader(imgFileStream, Encoding.ASCII))
                        {
                            char[] arFrmChar = imgFileReader.ReadChars("FrmInfo".Length);
                            int iFrmInfoSize = imgFileReader.ReadInt32();
                            string sFrm = new string(arFrmChar);

                            // With the tag, the image data begins at byte 23: 7 tag bytes, the
                            // 4-byte size and three 4-byte ints.
                            if (sFrm == "FrmInfo")
                            {
                                int idtFrmCreate = imgFileReader.ReadInt32();
                                int idtFrmBuff = imgFileReader.ReadInt32();
                                int idtFrmTrans = imgFileReader.ReadInt32();
                            }
                            else
                            {
                                imgFileStream.Seek(0, SeekOrigin.Begin);
                            }

                            // Without the block the reads start again from the beginning of the file.
                            int idtImgCreate = imgFileReader.ReadInt32();

                            iNewImage = imgFileReader.ReadInt32();
                        }
                    }

                    string strDir = Path.GetDirectoryName(strMeta);
                    DirectoryInfo di = new DirectoryInfo(strDir);

                    while (true)
                    {
                        // Parent is taken before the first check, so for a file in a\b\img the
                        // first folder tried is a\b, never img itself.
                        di = di.Parent;
                        if (di == null)
                        {
                            break;
                        }

                        // Within one folder .3mf wins over .obj, and of several matches the first
                        // array element is taken.
                        var aMesh = di.GetFiles("*.3mf");
                        if (aMesh.Length == 0)
                        {
                            aMesh = di.GetFiles("*.obj");
                        }
                        if (aMesh.Length== 0)
                        {
                            continue;
                        }

                        strNewModel = aMesh[0].FullName;
                        bOk = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Read or directory errors go to the shared handler and the method returns false.
                global::Shared.Core.CoreTools.Handle(ex);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            if (bOk)
            {
                strModel = strNewModel;
                iImage = iNewImage;
            }

            return bOk;
        }
    }
}
