using System;
using System.Drawing;

namespace AlvoZo.XML.Tools
{
  /// <summary>
  /// Used to export data as PDF report
  /// </summary>
  [Serializable]
  public class PdfExportSettings
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public PdfExportSettings()
    {
      // -1 marks that no panorama is selected.
      PanoramaId = -1;
      // A light gray (224, 224, 224) is the default first-page background.
      BackgroundColor = Color.FromArgb(224, 224, 224);
      SceneBackgroundColor = Color.White;
      // The author defaults to the logged-in user name, which also ends up in saved settings.
      PdfAuthor = System.Environment.UserName;
      ObfuscateImage = false;
    }

    /// <summary>
    /// Returns a clone of this instance
    /// </summary>
    /// <returns>Clone of this instance</returns>
    public PdfExportSettings Clone()
    {
      // The clone is shallow: strings and Colors are immutable, so none of the current members is
      // shared in a mutable way, but any mutable reference member added later would be shared by
      // both copies.
      return (PdfExportSettings) MemberwiseClone();
    }

    /// <summary>
    /// Path to the destination PDF file
    /// </summary>
    public string DestinationFile { get; set; }

    /// <summary>
    /// The panorama identifier written onto the image header\footer
    /// </summary>
    public int PanoramaId { get; set; }

    /// <summary>
    /// Title of the PDF report
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Subtitle of the PDF report
    /// </summary>
    public string Subtitle { get; set; }

    /// <summary>
    /// Subtext under the live image / header\footer text
    /// </summary>
    public string Subtext { get; set; }

    /// <summary>
    /// Path to the logo to show in the first page (if any)
    /// </summary>
    public string LogoPath { get; set; }

    /// <summary>
    /// Background color of the first page
    /// </summary>
    public Color BackgroundColor { get; set; }

    /// <summary>
    /// Position of the header/footer: 0-header, 1-footer
    /// </summary>
    public int InsertPosition { get; set; }

    /// <summary>
    /// Obfuscate the status bar and date stamps of the image
    /// </summary>
    public bool ObfuscateImage { get; set; }

    /// <summary>
    /// Whether to export measurements as well
    /// </summary>
    public bool ExportMeasurements { get; set; }

    /// <summary>
    /// Whether to export 3D CAD objects as well
    /// </summary>
    public bool ExportObjects { get; set; }

    /// <summary>
    /// Whether to export onscreen rendered vector data (measurements, objects, colission objects)
    /// </summary>
    public bool ExportVectorData { get; set; }

    /// <summary>
    /// Whether to export an orthogonal top view of the current 3D Cloud layer
    /// </summary>
    public bool ExportCloud { get; set; }

    /// <summary>
    /// Radius of the 2D Marker in which to export 3D CAD objects
    /// </summary>
    public float CloudExportRadius { get; set; }

    /// <summary>
    /// Background color of the 3D scene
    /// </summary>
    public Color SceneBackgroundColor { get; set; }

    /// <summary>
    /// ID of the used SkyBox
    /// </summary>
    public int SkyBoxId { get; set; }

    /// <summary>
    /// Title of the PDF itself
    /// </summary>
    public string PdfTitle { get; set; }

    /// <summary>
    /// Author of the PDF which can be shown by Acrobat Reader
    /// </summary>
    public string PdfAuthor { get; set; }

    /// <summary>
    /// Subject of the PDF which can be shown by Acrobat Reader
    /// </summary>
    public string PdfSubject { get; set; }

    /// <summary>
    /// Keywords of the PDF which can be shown by Acrobat Reader
    /// </summary>
    public string PdfKeywords { get; set; }
  }
}
