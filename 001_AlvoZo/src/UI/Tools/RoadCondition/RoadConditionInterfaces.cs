using System;
using System.Collections.Generic;

namespace AlvoZo.UI.Tools.RoadCondition {
                /// <summary>
                /// Coordinate system plane.
                /// </summary>
                public enum CoordinateSystemPlane
                {
                    /// <summary>
                    /// The xz coord sys plane.
                    /// </summary>
                    XZ = 0
                    ,

                    /// <summary>
                    /// The xy coord sys plane.
                    /// </summary>
                    XY = 1
                    , 

                    /// <summary>
                    /// The yz coord sys plane.
                    /// </summary>
                    YZ = 2
                };
                /// <summary>
                /// I city viewer.
                /// </summary>
                public interface ICityViewer
                {
                    /// <summary>
                    /// Render this instance.
                    /// </summary>
                    void Render();

                    /// <summary>
                    /// The render control handle.
                    /// </summary>
                    System.IntPtr RenderControlHandle { get; }
                    /// <summary>
                    /// The render control.
                    /// </summary>
                    System.Windows.Forms.Control RenderControl { get; }

                    /// <summary>
                    /// The is model loaded.
                    /// </summary>
                    System.Boolean 
                IsModelLoaded { get; }

                    /// <summary>
                    /// Navigates to.
                    /// </summary>
                    /// <param name="bFindPanorama">If set to <c>true</c> b find panorama.</param>
                    void NavigateTo(Overlay ov, System.Double fLayerOffset, System.Boolean bFindPanorama, global::AlvoZo.Shared.Classes.FuncIn<object> delOnStopped, object delOnStoppedObj);

                    /// <summary>
                    /// Saves the screenshot.
                    /// </summary>
                    /// <returns><c>true</c>, if screenshot was saved, <c>false</c> otherwise.</returns>
                    /// <param name="absFileName">Absolute file name of the screenshot.</param>
                    /// <param name="imageFileFormat">Image file format.</param>
                    System.Boolean 
                SaveScreenshot(System.String absFileName, System.Object imageFileFormat);

                    /// <summary>
                    /// The model loaded.
                    /// </summary>
                    event global::AlvoZo.NET.SimpleVoidCallback
                ModelLoaded;
                    /// <summary>
                    /// The model closed.
                    /// </summary>
                    event global::AlvoZo.NET.SimpleVoidCallback
                ModelClosed;
                }
                /// <summary>
                /// I overlay material.
                /// </summary>
                public interface IOverlayMaterial : System.IEquatable<IOverlayMaterial>
                {
                    /// <summary>
                    /// Sets the color.
                    /// </summary>
                    void SetColor(System.Drawing.Color c, System.Collections.Generic.Dictionary<System.Int32, System.String> updatedColors = null, System.String reason = null);

                    /// <summary>
                    /// The color.
                    /// </summary>
                    System.Drawing.Color Color { get; }

                    /// <summary>
                    /// The alpha.
                    /// </summary>
                    System.Int32 
                Alpha { get; set; }
                }
                /// <summary>
                /// I part is done.
                /// </summary>
                public interface IPartIsDone
                {
                    /// <summary>
                    /// Reports whether the given street part counts as finished; the flag is passed
                    /// through as it stands.
                    /// </summary>
                    bool IsPartDone(global::AlvoZo.XML.Tools.StreetPart part, bool b);
                }
                /// <summary>
                /// I wizard form.
                /// </summary>
                internal interface IWizardForm
                {
                    /// <summary>
                    /// Hands the wizard the street part binding it should show; it is expected
                    /// before RefreshRow is used.
                    /// </summary>
                    void SetPart(StreetPartBinding part);
                    /// <summary>
                    /// Matches the signature of Form.Close, so a Windows Forms form satisfies this
                    /// member without extra code.
                    /// </summary>
                    void Close();
                    /// <summary>
                    /// Matches Form.Location, which for a top-level form is in screen coordinates,
                    /// so callers can place the wizard next to other windows.
                    /// </summary>
                    System.Drawing.Point Location { get; set; }
                    /// <summary>
                    /// Refreshes the row shown for the current part, for example after its data
                    /// changed while the wizard stayed open.
                    /// </summary>
                    void RefreshRow();
                }
            }
