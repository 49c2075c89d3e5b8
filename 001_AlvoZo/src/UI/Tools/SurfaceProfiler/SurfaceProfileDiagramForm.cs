/*
 * Reads a profile file of space-separated X Y Z lines, plots height against cumulative horizontal
 * distance in km as a black curve, and draws a red reference curve from the profile's own points,
 * optionally labelled with their captions. Every toolbar change to symbol type or labels goes
 * through UpdateGraph, which rebuilds the whole pane, followed by Invalidate to repaint. The
 * fields _symbolType, _bShowPathSymbols and _listPoints carry state between these handlers. A left
 * click near a plotted point moves the camera through AlvoZoNET to 3 m short of that point,
 * looking at it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using log4net;

using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils.Extensions;

using SlimMath;
using ZedGraph;

using Shared;
using Shared.UI.Forms;

using static AlvoZo.XML.Tools.SurfaceProfilerSettings;
using AlvoZo.NET;

namespace AlvoZo.UI.Tools.SurfaceProfiler
{
	public partial class SurfaceProfileDiagramForm : TemplateDialogForm
	{
		/// <summary>
		/// Supplies the reference points, their captions, the data file name and the caption
		/// appended to the window title.
		/// </summary>
		private readonly ProfileWrapper _profile;
		private readonly string _strDataPath;
		/// <summary>
		/// UpdateGraph appends the file points here in read order so the mouse handler can map a
		/// curve index back to a 3D position.
		/// </summary>
		private readonly IList<Vector3d> _listPoints;

		/// <summary>
		/// Diamond stands for the line style and Circle for the dotted style;
		/// OnLineStyleDropDownOpening relies on the same mapping.
		/// </summary>
		private SymbolType _symbolType;
		private bool _bShowPathSymbols;

		public SurfaceProfileDiagramForm (ProfileWrapper profile, string strDataPath)
		{
			// These defaults match the designer, where the labels button starts checked.
			_listPoints = new List<Vector3d>();
			_symbolType = SymbolType.Diamond;
			_bShowPathSymbols = true;

			InitializeComponent();

			_profile = profile;
			_strDataPath = strDataPath;
		}

		private void UpdateGraph()
		{
			try
			{
				GraphPane curPane = _graphProfile.GraphPane;
				// Both lists are cleared so each call rebuilds all curves and caption labels from
				// scratch.
				curPane.CurveList.Clear();
				curPane.GraphObjList.Clear();
				curPane.Title.Text = Properties.Resources.strSurfaceProfileDiagram;

				// A default is set only when the title is empty, so titles chosen in the axis
				// dialog survive a redraw.
				if (string.IsNullOrEmpty(curPane.YAxis.Title.Text))
				{
					curPane.YAxis.Title.Text = Properties.Resources.strHeightInMeters;
				}
				curPane.YAxis.Type = AxisType.Linear;

				if (string.IsNullOrEmpty(curPane.XAxis.Title.Text))
				{
					curPane.XAxis.Title.Text = Properties.Resources.strLengthInKm;
				}
				curPane.XAxis.Type = AxisType.Linear;

				double dblMinHeight = double.MaxValue;
				double dblMaxHeight = double.MinValue;

				double dblLength = 0;

				var vecLastPosition = Vector3d.Zero;

				var pplGraphData = new PointPairList();
				var strFilepath = Path.Combine(_strDataPath, _profile.ProfileFilename);
				using (StreamReader reader = new StreamReader(strFilepath))
				{
					while (true)
					{
						var strLine = reader.ReadLine();
						// ReadLine returns null at end of file, and a blank line also stops
						// reading, so any lines after a blank line are ignored.
						if (string.IsNullOrEmpty(strLine))
						{
							break;
						}

						var arrParts = strLine.Split(' ');
						// Lines without exactly three parts are skipped, including lines with
						// doubled spaces, which split into extra empty parts.
						if (arrParts.Length == 3)
						{
							// Invariant culture means a dot is the decimal separator; unparsable
							// text throws and ends up in the catch below.
							var vecPosition = new Vector3d(
								Convert.ToDouble(arrParts[0], System.Globalization.CultureInfo.InvariantCulture),
								Convert.ToDouble(arrParts[1], System.Globalization.CultureInfo.InvariantCulture),
								Convert.ToDouble(arrParts[2], System.Globalization.CultureInfo.InvariantCulture));

							_listPoints.Add(vecPosition);

							dblMinHeight = Math.Min(vecPosition.Z, dblMinHeight);
							dblMaxHeight = Math.Max(vecPosition.Z, dblMaxHeight);

							// vecLastPosition starts at zero, so the first point is plotted at 0
							// km.
							if (vecLastPosition == Vector3d.Zero)
							{
								pplGraphData.Add(0, vecPosition.Z);
							}
							else
							{
								// Only the horizontal step counts, converted from metres to km:
								// from (100,200) to (400,600) the step is 500 m, adding 0.5 km.
								dblLength += (new Vector3d(vecPosition.X, vecPosition.Y, 0) - vecLastPosition).Length / 1000;
								pplGraphData.Add(dblLength, vecPosition.Z);
							}

							vecLastPosition = vecPosition;
							// Zeroing Z keeps the next difference horizontal.
							vecLastPosition.Z = 0;
						}
					}
				}

				dblLength = 0;
				// The reference curve and labels are drawn only when the file gave at least two
				// points.
				if (pplGraphData.Count > 1)
				{
					// plot curve for the reference profile
					var pplRefCurvePoints = new PointPairList();

					// Starting from the first point's own X,Y puts the first reference point at 0
					// km.
					Vector3d vecLastApproxPosition =
						new Vector3d(_profile.Points[0].X, _profile.Points[0].Y, 0.0);

					foreach (PointWrapper point in _profile.Points)
					{
						Vector3d vecApproxPosition = new Vector3d(point.X, point.Y, point.Z);
						dblLength += (new Vector3d(vecApproxPosition.X,
							vecApproxPosition.Y, 0) - vecLastApproxPosition).Length / 1000;
						pplRefCurvePoints.Add(dblLength, vecApproxPosition.Z);

						vecLastApproxPosition = vecApproxPosition;
						vecLastApproxPosition.Z = 0;
					}

					CurveItem curvePathReference = curPane.AddCurve(Properties.Resources.strSurfaceProfileReference,
						pplRefCurvePoints, Color.Red, SymbolType.Circle);
					curvePathReference.IsSelectable = false;

					// plot curve for the input points
					curPane.AddCurve(Properties.Resources.strSurfaceProfile, pplGraphData, Color.Black, _symbolType);

					// needed to get the correct scaling
					_graphProfile.AxisChange();

					if (_bShowPathSymbols)
					{
						// Labels are lifted by 1/70 of the Y range: for a 0 to 140 m axis, 2 m
						// above the point.
						double dblYDist =
							Math.Abs(curPane.YAxis.Scale.Max - curPane.YAxis.Scale.Min) / 70;

						// Index i matches _profile.Points[i] because the reference curve was built
						// one point per profile point, in order.
						for (int i = 0; i < curvePathReference.Points.Count; i++)
						{
							var point = curvePathReference.Points[i];

							// Bottom alignment in axis coordinates places the caption text just
							// above its point.
							TextObj label =
								new TextObj(_profile.Points[i].Caption, point.X, point.Y + dblYDist, CoordType.AxisXYScale,
									AlignH.Center, AlignV.Bottom)
								{
									ZOrder = ZOrder.B_BehindLegend,
									FontSpec =
									{
										Border =
										{
											IsVisible = false
										},
										Fill =
										{
											IsVisible = false
										}
									}
								};

							curPane.GraphObjList.Add(label);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and shown, and the form stays open with whatever was drawn.
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void OnFormLoad (object sender, EventArgs e)
		{
			// The titles are cleared before the first draw, so UpdateGraph puts its default titles
			// in.
			GraphPane curPane = _graphProfile.GraphPane;
			// The titles are cleared before the first draw, so every draw puts the default titles
			// back unless the user sets their own.
			curPane.YAxis.Title.Text = string.Empty;
			curPane.XAxis.Title.Text = string.Empty;

			UpdateGraph();

			Text += " - " + _profile.Caption;
		}

		private void OnPrintBtnClick (object sender, EventArgs e)
		{
			try
			{
				_graphProfile.DoPrint();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Returning true tells ZedGraph the event was handled, so its own mouse-down handling does
		/// not run.
		/// </summary>
		private bool OnGraphMouseDown (ZedGraphControl sender, MouseEventArgs e)
		{
			try
			{
				// select point under cursor and navigate to it in camera view
				if (e.Button == MouseButtons.Left)
				{
					CurveItem curPathItem;
					int iPointIndex;
					if (sender.GraphPane.FindNearestPoint(new PointF(e.X, e.Y), out curPathItem, out iPointIndex))
					{
						var vecCameraPosition =
							new Vector3d(AlvoZoNET.GetCameraPositionX(0),
								AlvoZoNET.GetCameraPositionY(0),
								AlvoZoNET.GetCameraPositionZ(0));

						// The index is taken as an index into the file points, which match the
						// black curve's order, or into the reference points when the reference
						// curve is nearest.
						var vecPosition = curPathItem.Label.Text == Properties.Resources.strSurfaceProfileReference
							? new Vector3d(_profile.Points[iPointIndex].X, _profile.Points[iPointIndex].Y, _profile.Points[iPointIndex].Z)
							: _listPoints[iPointIndex];
						// Example: camera at (0,0,0), point at (10,0,0) gives distance 10, so the
						// camera moves to (7,0,0) facing (1,0,0); at a distance under 3 m it moves
						// backwards.
						var vecDirection = vecPosition - vecCameraPosition;
						var dblDistance = vecDirection.Length;
						vecDirection.Normalize();

						// move camera to 3m in front of the selected point
						vecCameraPosition = vecCameraPosition + (dblDistance - 3) * vecDirection;

						// The direction is recomputed from the moved camera so the view points at
						// the selected point.
						vecDirection = vecPosition - vecCameraPosition;
						vecDirection.Normalize();

						AlvoZoNET.NavigateToPositionDirection(
							vecCameraPosition.X, vecCameraPosition.Y, vecCameraPosition.Z,
							vecDirection.X, vecDirection.Y, vecDirection.Z, 3000);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}

			return true;
		}

		private void OnSaveImageItemClick (object sender, EventArgs e)
		{
			try
			{
				// ZedGraph asks the user for the target file, and failures are reported like other
				// errors.
				_graphProfile.SaveAsBitmap();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void OnSaveVectorGraphicsItemClick (object sender, EventArgs e)
		{
			try
			{
				_graphProfile.SaveAsEmf();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void OnLineItemClick (object sender, EventArgs e)
		{
			_tsbtnLineStyle.Image = AlvoZo.Properties.Resources.imgLine16;
			// The graph is rebuilt because the symbol type is fixed when a curve is added.
			_symbolType = SymbolType.Diamond;
			UpdateGraph();
			_graphProfile.Invalidate();
		}

		private void OnDottedLineItemClick (object sender, EventArgs e)
		{
			_tsbtnLineStyle.Image = AlvoZo.Properties.Resources.imgDottedLine16;
			_symbolType = SymbolType.Circle;
			UpdateGraph();
			_graphProfile.Invalidate();
		}

		private void OnLabelBtnClick (object sender, EventArgs e)
		{
			// CheckOnClick has already toggled the button before Click fires, so Checked is the
			// new state.
			_bShowPathSymbols = _tsbtnLabels.Checked;
			UpdateGraph();
			_graphProfile.Invalidate();
		}

		private void OnLineStyleDropDownOpening (object sender, EventArgs e)
		{
			// The checkmarks are derived from _symbolType on every opening rather than stored
			// separately.
			_itemLine.Checked = _symbolType == SymbolType.Diamond;
			_itemDottedLine.Checked = _symbolType == SymbolType.Circle;
		}

		private void OnAxisLabelsBtnClick (object sender, EventArgs e)
		{
			var labelY = _graphProfile.GraphPane.YAxis.Title.Text;
			var labelX = _graphProfile.GraphPane.XAxis.Title.Text;

			// Only OK applies the titles; an empty title entered here is replaced by the default
			// at the next UpdateGraph.
			var form = new AxisLabelsForm(labelX, labelY);
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				_graphProfile.GraphPane.XAxis.Title.Text = form.LabelX;
				_graphProfile.GraphPane.YAxis.Title.Text = form.LabelY;
				// A repaint is enough because titles do not change the curves.
				_graphProfile.Invalidate();
			}
		}
	}
}
