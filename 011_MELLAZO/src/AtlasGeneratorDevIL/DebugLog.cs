/*
 * Provides per-atlas logging hooks called during packing; all method bodies are empty, so calls
 * such as log or EndAtlas have no effect.
 */
using System.Collections.Generic;
using System.IO;

namespace MELLAZO.AtlasGeneratorDevIL
{
  public static class DebugLog
  {
    public const bool DoLog = false;

    public static string path = "c:\\temp\\generator\\out_";

    /// <summary>
    /// No method here assigns it, so it stays null.
    /// </summary>
    public static Dictionary<string, FileStream> f;
    public static Dictionary<string, string> atlas_log;


    public static FileStream current;
    public static StreamWriter currentw;

    public static void StartAtlas(string name)
    {
    }

    public static void SetAtlas(string name)
    {
    }

    public static void log(object o)
    {
    }

    public static void EndAtlas()
    {
    }
  }
}
