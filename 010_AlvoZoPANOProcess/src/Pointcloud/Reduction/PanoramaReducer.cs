/*
 * Thins out panoramas that overlap each other. Reduce sorts the pictures by date, drops duplicates
 * that share a position and a timestamp, links pictures that are close in time into segments and
 * buckets them by grid key in dicPano. It then runs passes. Each pass flags pictures that have a
 * close partner on the same route, grows the flags into runs along the segments (chains) and
 * removes one chain from each group of linked chains. Passes stop when no candidates remain or the
 * count stops changing. CheckFilter separately drops pictures outside an optional region or inside
 * rejected number ranges, and Dispose logs those groups before closing the log streams.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Shared.Core.Common;
using Shared.Core;
using Shared.Geo.Interfaces;
using Shared.Geo.Common;
using Shared.Formats.Panorama;
using SlimMath;
using NetTopologySuite.IO;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using NetTopologySuite.Algorithm;

namespace AlvoZo.PANOProcess.Pointcloud.Reduction
{
	public partial class PanoramaReducer : IDisposable
	{
		/// <summary>
		/// Polled during SetCandidates; with no delegate set, the reduction always keeps running,
		/// and a false result aborts the pass with TaskAbortException.
		/// </summary>
		public bool Run
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{

				return _getRun == null ? true : _getRun();
			}
		}

		private partial class PanoPic
		{
			/// <summary>
			/// Previous picture in the same time-linked segment, or null at a segment start; Init
			/// sets it and Next, and the candidate and chain walks follow them.
			/// </summary>
			public PanoramaReducer.PanoPic Last;
			public PanoramaReducer.PanoPic Next;
			/// <summary>
			/// Other pictures within the overlap threshold; SetCandidates replaces the list with a
			/// new empty one every pass, and AreCandidates1 fills it in both directions.
			/// </summary>
			public List<PanoramaReducer.PanoPic> ClosePanos;
			public readonly PictureMeta Meta;
			/// <summary>
			/// Set when the picture has at least one close partner on the same route that is not
			/// its direct Last or Next.
			/// </summary>
			public bool Candidate1;
			/// <summary>
			/// Set when the picture lies inside a run of Candidate1 pictures, or is reached by
			/// spreading from one; only these pictures are grouped into chains.
			/// </summary>
			public bool Candidate2;
			public readonly Vector3 PositionModel;
			/// <summary>
			/// Grid key used for dicPano; SetCandidates probes the keys that differ from this one
			/// by -10, 0 or +10 in each component.
			/// </summary>
			public readonly Pair<int> Index;
			/// <summary>
			/// Index into the chain list of the current pass, or -1 when no chain has claimed the
			/// picture yet.
			/// </summary>
			public int Chain;


			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{

				// Candidate2 pictures are shown with "->" and others with ": ", followed by chain,
				// file name, time and grid key.
				return string.Concat(new object[]
				{

					(!Candidate2) ? ": " : "->",

					Chain,

					" ",

					Meta.FileName,

					" ",

					Meta.Date.ToLongTimeString(),

					" ",

					Index

				});

			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetNext(PanoramaReducer.PanoPic next)
			{

				this.Next = next;

			}

			/// <summary>
			/// Adds n, then recursively every picture in n's own list that this one does not hold
			/// yet, so close groups merge. The first Add is unconditional, so n itself may appear
			/// twice.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddClosePano(PanoramaReducer.PanoPic n)
			{

				this.ClosePanos.Add(n);


				// The recursion stops because a picture is only added while it is absent and never
				// for itself; a set of A close to B and B close to C ends with C in A's list.
				foreach (PanoramaReducer.PanoPic panoPic in n.ClosePanos)
				{

					if (panoPic != this && !this.ClosePanos.Contains(panoPic))
					{

						this.AddClosePano(panoPic);

					}

				}

			}

		}

		/// <summary>
		/// A maximal run of Candidate2 pictures on one route along the Last/Next links. A new
		/// instance is built for every pass, so Dirty starts false each pass.
		/// </summary>
		private class PanoChain
		{
			private readonly List<PanoramaReducer.PanoPic> listpanos;

			/// <summary>
			/// Chain numbers reached through close pictures, extended by the neighbours of those
			/// chains; the numbers index the list or array of the same pass.
			/// </summary>
			public readonly List<int> NeighboursChains;

			public readonly int Chain;

			public readonly int RouteNr;

			/// <summary>
			/// Date of the earliest picture, because GetChains sorts the list by date before
			/// construction; PanoChainSorter orders chains by it.
			/// </summary>
			public readonly DateTime Date;

			public bool Dirty
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set;
			}

			public ReadOnlyCollection<PanoramaReducer.PanoPic> Panos
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{

					return this.listpanos.AsReadOnly();

				}

			}

			public int Count
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{

					return this.listpanos.Count;

				}

			}

			/// <summary>
			/// Expects a non-empty list, since route and date are read from the first picture.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public PanoChain(int iChain, List<PanoramaReducer.PanoPic> panos)
			{


				this.listpanos = panos;

				this.NeighboursChains = new List<int>();


				this.Chain = iChain;

				this.RouteNr = panos[0].Meta.RouteNr;

				this.Date = panos[0].Meta.Date;


			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{

				return string.Concat(new object[]
				{

					this.Chain.ToString(),

					" Nr ",

					this.Count,

					" Dirty ",

					(!this.Dirty) ? "" : " dirty"

				});

			}

			/// <summary>
			/// Links this chain with every chain that owns one of its pictures' close partners.
			/// Partners still at -1 have no chain yet; the link is made later from their side,
			/// because ClosePanos is filled in both directions. existing must already hold every
			/// chain up to this one's number.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddNeighbourHood(List<PanoramaReducer.PanoChain> existing)
			{


				foreach (PanoramaReducer.PanoPic panoPic in this.listpanos)
				{

					Debug.Assert(panoPic.Chain == this.Chain);


					foreach (PanoramaReducer.PanoPic closePano in panoPic.ClosePanos)
					{

						if (closePano.Chain != this.Chain && closePano.Chain != -1)
						{

							PanoramaReducer.PanoChain panoChain = existing[closePano.Chain];

							// The link is made in both directions so that MarkDirty can reach this
							// chain from either side.
							AddNeighbour(panoChain, existing);

							panoChain.AddNeighbour(this, existing);

						}

					}

				}

			}

			/// <summary>
			/// Records the neighbour and then pulls in the neighbour's own neighbours recursively.
			/// The self check ends the recursion when a chain's list leads back to this one.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void AddNeighbour(PanoramaReducer.PanoChain neighbour, List<PanoramaReducer.PanoChain> existing)
			{


				if (neighbour.Chain == this.Chain)
				{

					return;

				}


				if (!this.NeighboursChains.Contains(neighbour.Chain))
				{

					this.NeighboursChains.Add(neighbour.Chain);

				}



				// Example: A is linked to B and B to C; when C later links to B, C gains B and,
				// through B's list, A.
				foreach (int iChain in neighbour.NeighboursChains)
				{

					if (!this.NeighboursChains.Contains(iChain))
					{

						PanoramaReducer.PanoChain panoChain = existing[iChain];

						this.AddNeighbour(panoChain, existing);

					}

				}

			}

			/// <summary>
			/// Marks this chain and, recursively, every neighbour that is not yet dirty, and
			/// returns how many chains it newly marked, itself included. The Dirty test ensures
			/// that each chain is counted and visited at most once.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int MarkDirty(PanoramaReducer.PanoChain[] arrChains, List<int> dirtyChains)
			{
				this.Dirty = true;

				int result = 1;

				foreach (int index in this.NeighboursChains)
				{

					if (!arrChains[index].Dirty)
					{

						result += arrChains[index].MarkDirty(arrChains, dirtyChains);

					}

				}

				return result;

			}

		}

		/// <summary>
		/// Reads per-panorama number ranges from a config file and decides for each picture whether
		/// it is dismissed, counting both outcomes.
		/// </summary>
		private class PanoPicFilter
		{
			/// <summary>
			/// Range set for one panorama name. Each Triple holds a lower bound, an upper bound and
			/// the panorama name, and the list is kept sorted by lower bound through the Compare
			/// below.
			/// </summary>
			private class FilterByInputfile : IComparer<Triple<int, int, string>>
			{
				public readonly string panorama;

				/// <summary>
				/// Mode named by the last filterfunction line; SetFilter reapplies it to the newly
				/// parsed ranges.
				/// </summary>
				private PanoramaReducer.Filter requestedFilterfunction = PanoramaReducer.Filter.exclude;

				public PanoramaReducer.Filter filterfunction
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					get;
					[MethodImpl(MethodImplOptions.NoInlining)]
					private set;
				}

				public List<Triple<int, int, string>> Panos
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					get;
					[MethodImpl(MethodImplOptions.NoInlining)]
					private set;
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				public FilterByInputfile(string panorama)
				{


					this.panorama = panorama;

					this.filterfunction = PanoramaReducer.Filter.exclude;

					this.Panos = new List<Triple<int, int, string>>();

				}

				/// <summary>
				/// Turns include ranges into their complement, so that every filter ends in exclude
				/// mode. Example: include 5-9;20 becomes exclude [MinValue,4], [10,19],
				/// [21,MaxValue]. nextStart moves to the end of each range plus one, and a gap is
				/// emitted only when it is non-empty.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ConvertIncludeToExclude()
				{

					if (this.filterfunction == PanoramaReducer.Filter.include)
					{

						List<Triple<int, int, string>> includeRanges = this.Panos;

						this.Panos = new List<Triple<int, int, string>>();


						// With no include ranges nothing is kept, so the whole int range is
						// excluded.
						if (includeRanges.Count == 0)
						{

							this.Panos.Add(new Triple<int, int, string>(int.MinValue, int.MaxValue, this.panorama));

						}

						else
						{

							int nextStart = int.MinValue;


							foreach (Triple<int, int, string> triple in includeRanges)
							{

								if (nextStart < triple.V1)
								{

									this.Panos.Add(new Triple<int, int, string>(nextStart, triple.V1 - 1, this.panorama));

								}


								if (triple.V2 < int.MaxValue)
								{

									nextStart = triple.V2 + 1;

								}

							}


							this.Panos.Add(new Triple<int, int, string>(nextStart, int.MaxValue, this.panorama));

						}


						this.Panos.Sort(this);

						this.filterfunction = PanoramaReducer.Filter.exclude;

					}

				}

				/// <summary>
				/// Parses entries separated by ';'. Each entry is a single number or a
				/// "lower-upper" range, and the result replaces any earlier ranges. A lone negative
				/// such as "-5" parses as one number. Anything with other than one '-' throws.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public void SetFilter(string filter)
				{


					filter = filter.Trim();


					this.Panos = new List<Triple<int, int, string>>();

					string[] elements = filter.Split(new char[]
					{

						';'

					});


					foreach (string element in elements)
					{

						if (!string.IsNullOrEmpty(element))
						{

							int number;

							if (int.TryParse(element.Trim(), out number))
							{

								this.Panos.Add(new Triple<int, int, string>(number, number, this.panorama));

							}

							else
							{

								string[] limits = element.Split(new char[]
								{

									'-'

								});

								if (limits.Length != 2)
								{

									throw new Exception("unable to interprete limit " + element);

								}

								int lower = int.Parse(limits[0].Trim());

								int upper = int.Parse(limits[1].Trim());

								if (upper < lower)
								{

									throw new Exception("element " + element + " in filter expression less then 0");

								}

								this.Panos.Add(new Triple<int, int, string>(lower, upper, this.panorama));

							}

						}

					}


					// Sorting by lower bound lets a single forward scan find overlaps. Only a
					// start strictly below the previous end counts as overlap, so 5-9;9-12 is
					// accepted.
					this.Panos.Sort(this);


					if (this.Panos.Count > 1)
					{

						Triple<int, int, string> previous = this.Panos[0];


						for (int k = 1; k < this.Panos.Count; k++)
						{

							Triple<int, int, string> current = this.Panos[k];

							if (current.V1 < previous.V2)
							{

								throw new Exception("overlapping intervals in filter expreesion " + filter);

							}

							previous = current;

						}

					}


					// Reapplies the requested mode. Either order of filter and filterfunction
					// lines therefore ends with the same exclude ranges.
					this.filterfunction = this.requestedFilterfunction;
					this.ConvertIncludeToExclude();

				}

				/// <summary>
				/// Accepts include or exclude in any case and otherwise throws. When the mode is
				/// set before any filter line, the empty range list briefly becomes
				/// exclude-everything until SetFilter rebuilds it.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public void SetFilterFunction(string strFilterfunction)
				{


					strFilterfunction = strFilterfunction.Trim();


					if (strFilterfunction.ToLower() == "include")
					{

						this.filterfunction = PanoramaReducer.Filter.include;

					}

					else
					{

						if (!(strFilterfunction.ToLower() == "exclude"))
						{

							throw new Exception("unknown filter function " + this.filterfunction);

						}


						this.filterfunction = PanoramaReducer.Filter.exclude;

					}


					this.requestedFilterfunction = this.filterfunction;

					this.ConvertIncludeToExclude();

				}

				/// <summary>
				/// Takes the last entry of the decimal array that GetDecimals fills from the file
				/// name, truncates it to int and drops its sign. It then returns the first range
				/// that contains it, with the range as filterobject. A name that yields no number
				/// throws.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public bool Matches(PictureMeta pic, out object filterobject)
				{


					string fileName = pic.FileName;


					decimal[] numbers = null;

					CoreTools.GetDecimals(fileName, ref numbers);


					int photoNumber;


					if (numbers != null && numbers.Length != 0)
					{

						photoNumber = (int)numbers[numbers.Length - 1];

					}

					else
					{

						throw new Exception("unable to get nr " + fileName);

					}


					if (photoNumber < 0)
					{

						photoNumber = -photoNumber;

					}


					foreach (Triple<int, int, string> triple in this.Panos)
					{

						if (photoNumber >= triple.V1 && photoNumber <= triple.V2)
						{

							filterobject = triple;

							return true;

						}

					}


					filterobject = null;

					return false;

				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				int IComparer<Triple<int, int, string>>.Compare(Triple<int, int, string> x, Triple<int, int, string> y)
				{

					return Comparer<int>.Default.Compare(x.V1, y.V1);

				}

			}

			/// <summary>
			/// One range set per panorama name, looked up with the default case-sensitive string
			/// comparison.
			/// </summary>
			private Dictionary<string, PanoramaReducer.PanoPicFilter.FilterByInputfile> _dicByInputfile;

			private string basepath;

			public int Included
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set;
			}

			public int Dismissed
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PanoPicFilter(string strConfigfile)
			{

				this.basepath = Path.GetDirectoryName(strConfigfile);

				this.Init(strConfigfile);

			}

			/// <summary>
			/// Reads key=value lines and skips empty lines and lines starting with '#'. A panorama
			/// line closes the previous block and opens a new one, and filter and filterfunction
			/// apply to the open block. Unknown keys are ignored. Any failure, including a panorama
			/// named twice, is rethrown with the file name and line number.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void Init(string strConfigfile)
			{

				int num = 0;

				this._dicByInputfile = new Dictionary<string, PanoramaReducer.PanoPicFilter.FilterByInputfile>();


				PanoramaReducer.PanoPicFilter.FilterByInputfile filterByInputfile = null;


				int lineNumber = 0;


				try
				{

					using (FileStream fileStream = new FileStream(strConfigfile, FileMode.Open))
					{

						StreamReader streamReader = new StreamReader(fileStream);


						while (!streamReader.EndOfStream)
						{

							string line = streamReader.ReadLine();

							lineNumber++;


							if (!string.IsNullOrEmpty(line) && !line.StartsWith("#"))
							{

								string[] keyValue = line.Split(new char[]
								{

									'='

								});


								// A value that itself contains '=' also fails this test.
								if (keyValue.Length != 2)
								{

									throw new Exception("no equal sign in line ");

								}


								string key = keyValue[0].Trim().ToLower();

								switch (key)
								{

									case "panorama":
									{

										if (filterByInputfile != null)
										{

											this._dicByInputfile.Add(filterByInputfile.panorama, filterByInputfile);

										}


										filterByInputfile = new PanoramaReducer.PanoPicFilter.FilterByInputfile(keyValue[1].Trim());

										break;

									}

									case "filter":
									{

										if (filterByInputfile == null)
										{

											throw new Exception("expected keyword Filename before configkeyword");

										}


										filterByInputfile.SetFilter(keyValue[1]);

										break;

									}

									case "filterfunction":
									{

										if (filterByInputfile == null)
										{

											throw new Exception("expected keyword Filename before configkeyword");

										}


										filterByInputfile.SetFilterFunction(keyValue[1]);

										break;

									}

								}

							}

						}


						// The last block has no following panorama line to close it, so it is
						// stored here.
						if (filterByInputfile != null)
						{

							this._dicByInputfile.Add(filterByInputfile.panorama, filterByInputfile);

						}

					}

				}

				catch (Exception ex)
				{

					throw new Exception(string.Concat(new object[]
					{

						"error reading panoinclusions from ",

						strConfigfile,

						" line ",

						lineNumber,

						" : ",

						ex.Message

					}), ex);

				}

			}

			/// <summary>
			/// Returns true when the picture is to be dismissed and updates Included or Dismissed.
			/// In exclude mode the matching range is returned as filterobject. In include mode a
			/// miss returns this filter object, so all such pictures share one group.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool CheckFilter(string strCurrentPanoramafile, PictureMeta pic, out object filterobject)
			{


				string fileName = pic.FileName;


				PanoramaReducer.PanoPicFilter.FilterByInputfile filterByInputfile;


				// Every panorama being processed must appear in the config file; a missing one
				// halts an attached debugger and then throws.
				if (!this._dicByInputfile.TryGetValue(strCurrentPanoramafile, out filterByInputfile))
				{

					if (Debugger.IsAttached)
					{

						Debugger.Break();

					}


					throw new Exception("pano " + strCurrentPanoramafile + " not found in filter file");

				}


				bool result;


				if (filterByInputfile.filterfunction == PanoramaReducer.Filter.exclude)
				{

					if (filterByInputfile.Matches(pic, out filterobject))
					{

						this.Dismissed++;

						result = true;

					}

					else
					{

						this.Included++;

						filterobject = null;

						result = false;

					}

				}

				else if (filterByInputfile.Matches(pic, out filterobject))
				{

					this.Included++;

					filterobject = null;

					result = false;

				}

				else
				{

					this.Dismissed++;

					filterobject = this;

					result = true;

				}


				return result;

			}

		}

		/// <summary>
		/// Orders chains by route priority when a priority list exists and the routes differ,
		/// otherwise by the distance of the chain's start time from noon, nearest first.
		/// </summary>
		private class PanoChainSorter : IComparer<PanoramaReducer.PanoChain>
		{
			private readonly List<int> RoutePriorities;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PanoChainSorter()
			{ }

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PanoChainSorter(int minRouteNr, int maxRouteNr)
			{

				// Holds the routes from minRouteNr up to but excluding maxRouteNr. A route outside
				// this range gets IndexOf -1 and so sorts before all listed routes.
				this.RoutePriorities = new List<int>();


				for (int i = minRouteNr; i < maxRouteNr; i++)
				{

					this.RoutePriorities.Add(i);

				}

			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int Compare(PanoramaReducer.PanoChain x, PanoramaReducer.PanoChain y)
			{

				if (this.RoutePriorities != null && x.RouteNr != y.RouteNr)
				{

					int xIndex = this.RoutePriorities.IndexOf(x.RouteNr);

					int yIndex = this.RoutePriorities.IndexOf(y.RouteNr);


					return Comparer<int>.Default.Compare(xIndex, yIndex);

				}


				// Seconds between the time of day and 12:00:00. For 10:30:00 this is 2*3600-1800 =
				// 5400, and for 13:15:00 it is 3600+900 = 4500, so the 13:15 chain comes first.
				int xSecondsFromNoon = Math.Abs(x.Date.Hour - 12) * 60 * 60;

				if (x.Date.Hour < 12)
				{

					xSecondsFromNoon -= x.Date.Minute * 60 + x.Date.Second;

				}

				else
				{

					xSecondsFromNoon += x.Date.Minute * 60 + x.Date.Second;

				}


				int ySecondsFromNoon = Math.Abs(y.Date.Hour - 12) * 60 * 60;

				if (y.Date.Hour < 12)
				{

					ySecondsFromNoon -= y.Date.Minute * 60 + y.Date.Second;

				}

				else
				{

					ySecondsFromNoon += y.Date.Minute * 60 + y.Date.Second;

				}


				return Comparer<int>.Default.Compare(xSecondsFromNoon, ySecondsFromNoon);

			}

		}

		public enum Filter
		{
			exclude,
			include
		}

		/// <summary>
		/// Adds PanoPic ordering on top of the shared date comparer by comparing the wrapped
		/// PictureMeta.
		/// </summary>
		private class SortByDateComparer : global::Shared.Formats.Panorama.SortByDateComparer, IComparer<PanoramaReducer.PanoPic>
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int Compare(PanoPic x, PanoPic y)
			{

				return base.Compare(x.Meta, y.Meta);

			}

		}

		/// <summary>
		/// Grid key to the pictures bucketed there. Empty buckets are removed, so every present key
		/// has at least one picture.
		/// </summary>
		private Dictionary<Pair<int>, List<PanoramaReducer.PanoPic>> dicPano;

		private FileStream _fsLog;

		private StreamWriter _logWriter;

		private FileStream _fsChainsLog;

		private StreamWriter _chainsLogWriter;

		private readonly PanoramaReducer.PanoPicFilter _filter;

		/// <summary>
		/// Pictures dropped by CheckFilter, grouped by the object that rejected them (the region, a
		/// range, or the filter itself); Dispose logs the first and last picture of each group.
		/// </summary>
		private Dictionary<object, List<PictureMeta>> _dicFilteredChains;

		private float _fOverlapThreshold;

		private IGeometry _inputRegion;

		private Func<bool> _getRun;

		private int Candidate2Count;

		/// <summary>
		/// Returns true to drop the picture. The region test runs first and the range filter only
		/// if the region kept the picture, so a picture is recorded under one reason only. With
		/// neither region nor filter set, the result is always false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckFilter(string strCurrentPanoramafile, PictureMeta pic)
		{


			bool result = false;

			object arg = null;

			if (_filter != null || _inputRegion != null)
			{
				result = false;


				if (_inputRegion != null)
				{


					Point location = new Point(pic.PositionX, pic.PositionY);


					// Disjoint is true when the picture's X/Y point lies outside the region, so a
					// point on the region's boundary is kept.
					result = _inputRegion.Disjoint(location);


					if (result)
					{

						arg = this._inputRegion;

					}

				}


				if (!result)
				{

					if (this._filter != null)
					{

						result = this._filter.CheckFilter(strCurrentPanoramafile, pic, out arg);

					}

				}

				// Groups are keyed by the rejecting object, and pictures are appended in call
				// order; Dispose relies on this order for the first and last entries.
				if (result)
				{

					List<PictureMeta> value;

					if (!_dicFilteredChains.TryGetValue(arg, out value))
					{

						value = new List<PictureMeta>();

						this._dicFilteredChains.Add(arg, value);

					}


					value.Add(pic);

				}

			}


			return result;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LogRemovedPanoChain(PanoramaReducer.PanoChain panochain)
		{

			PanoramaReducer.PanoPic first = panochain.Panos[0];

			PanoramaReducer.PanoPic last = panochain.Panos[panochain.Count - 1];

			LogRemovedPanoChain(first.Meta, last.Meta);

		}

		/// <summary>
		/// Writes one semicolon-terminated record of file name, variant, route start or end flag,
		/// date and ticks for the first and last picture. Nothing is written when no chain log is
		/// open, which includes any time after Dispose.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LogRemovedPanoChain(PictureMeta first, PictureMeta last)
		{

			if (_chainsLogWriter == null) return ;

			StringBuilder stringBuilder = new StringBuilder();

			stringBuilder.Append(first.FileName).Append(';');

			stringBuilder.Append(first.VariantName).Append(';');

			stringBuilder.Append(first.IsFirstInRoute).Append(';');

			stringBuilder.Append(first.Date).Append(';');

			stringBuilder.Append(first.Date.Ticks).Append(';');

			stringBuilder.Append(last.FileName).Append(';');

			stringBuilder.Append(last.VariantName).Append(';');

			stringBuilder.Append(last.IsLastInRoute).Append(';');

			stringBuilder.Append(last.Date).Append(';');

			stringBuilder.Append(last.Date.Ticks).Append(';');


			this._chainsLogWriter.WriteLine(stringBuilder.ToString());

		}

		/// <summary>
		/// Writes file name, route, X, Y, Z, date and ticks, each followed by ';'. The call does
		/// nothing when no removal log is open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LogRemovedPano(PictureMeta pic)
		{

			if (_logWriter == null) return;

			StringBuilder stringBuilder = new StringBuilder();


			stringBuilder.Append(pic.FileName).Append(';');

			stringBuilder.Append(pic.RouteNr).Append(';');

			stringBuilder.Append(pic.PositionX).Append(';');

			stringBuilder.Append(pic.PositionY).Append(';');

			stringBuilder.Append(pic.PositionZ).Append(';');

			stringBuilder.Append(pic.Date).Append(';');

			stringBuilder.Append(pic.Date.Ticks).Append(';');


			this._logWriter.WriteLine(stringBuilder.ToString());

		}

		/// <summary>
		/// Takes every picture of the chain out of its dicPano bucket and drops buckets that become
		/// empty, so Get and the grid probes no longer see them. Every picture is logged, then the
		/// chain's first and last.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool Remove(PanoramaReducer.PanoChain chain)
		{

			foreach (PanoramaReducer.PanoPic panoPic in chain.Panos)
			{

				List<PanoramaReducer.PanoPic> cell = this.dicPano[panoPic.Index];


				bool removed = cell.Remove(panoPic);

				Debug.Assert(removed);


				this.LogRemovedPano(panoPic.Meta);


				if (cell.Count == 0)
				{

					this.dicPano.Remove(panoPic.Index);

				}

			}


			this.LogRemovedPanoChain(chain);


			return true;

		}

		/// <summary>
		/// Runs removal passes until none is needed, then returns the surviving metadata sorted by
		/// date. The logs are flushed on every exit. TaskAbortException from Run passes straight
		/// through, while other exceptions first halt an attached debugger.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PictureMeta[] Reduce(PictureMeta[] pictures)
		{

			try
			{

				PanoramaReducer.PanoPic[] panos = this.Init(pictures);

				// Starting at 1 guarantees that the loop runs at least one pass.
				this.Candidate2Count = 1;


				int pass = 0;

				List<int> candidateCounts = new List<int>();


				bool removedAny = false;


				List<PanoramaReducer.PanoChain> chains = null;


				while (this.Candidate2Count > 0)
				{

					pass++;


					this.SetCandidates(panos);


					removedAny = false;


					// Stops when no candidates remain or the count repeats after at least three
					// recorded passes. Example: with recorded counts 40, 30 and 25, a new count of
					// 25 ends the loop. Otherwise the loop would keep running without progress.
					if (this.Candidate2Count == 0 || (candidateCounts.Count > 2 && this.Candidate2Count == candidateCounts[candidateCounts.Count - 1]))
					{

						chains = GetChains(panos);

						break;

					}


					candidateCounts.Add(this.Candidate2Count);


					List<PanoramaReducer.PanoChain> passChains = this.GetChains(panos);


					// Array in chain-number order, because GetChains numbers chains by their
					// position in its list; MarkDirty indexes it by chain number even after
					// passChains is re-sorted.
					PanoramaReducer.PanoChain[] clones = passChains.ToArray();


					PanoramaReducer.PanoChainSorter comparer = new PanoramaReducer.PanoChainSorter();

					passChains.Sort(comparer);


					int removedChains = 0;

					int maxDirtyMarked = 0;

					int cleanChains = 0;

					int totalDirtyMarked = 0;


					for (int i = 0; i < passChains.Count; i++)
					{

						PanoramaReducer.PanoChain panoChain = passChains[i];


						// Dirty chains are neighbours of a chain already removed in this pass and
						// are spared until the next pass. Chains without neighbours have no
						// overlap and are never removed.
						if (!panoChain.Dirty)
						{

							cleanChains++;


							if (panoChain.NeighboursChains.Count != 0)
							{

								int dirtyMarked = 0;

								List<int> dirtyChains = new List<int>();


								int maxMarked = 0;


								// Marking every chain reachable from the removed chain's
								// neighbours keeps the rest of its group intact in this pass.
								foreach (int index in panoChain.NeighboursChains)
								{

									PanoramaReducer.PanoChain neighbour = clones[index];


									int marked = neighbour.MarkDirty(clones, dirtyChains);

									dirtyMarked += marked;

									maxMarked = Math.Max(marked, maxMarked);

								}


								totalDirtyMarked += dirtyMarked;

								maxDirtyMarked = Math.Max(maxDirtyMarked, maxMarked);

								removedChains++;

								bool removed = this.Remove(panoChain);

								if (removed)
								{

									// The index steps back so that the chain which moves into slot
									// i is not skipped.
									passChains.RemoveAt(i--);

								}


								removedAny = true;

							}

						}

					}


					// Survivors are gathered from the buckets, so the next pass sees them in
					// dictionary order rather than date order.
					PanoramaReducer.PanoPic[] survivors = this.Get();

					panos = survivors;

				}


				List<PanoramaReducer.PanoPic> sorted = new List<PanoramaReducer.PanoPic>(panos);


				sorted.Sort(new PanoramaReducer.SortByDateComparer());

				panos = sorted.ToArray();


				PictureMeta[] result = new PictureMeta[panos.Length];


				for (int j = 0; j < panos.Length; j++)
				{

					result[j] = panos[j].Meta;

				}


				this.dicPano = null;


				if (this._logWriter != null)
				{

					this._logWriter.Flush();

				}


				if (this._chainsLogWriter != null)
				{

					this._chainsLogWriter.Flush();

				}


				return result;

			}

			catch (TaskAbortException)
			{

				throw;

			}

			catch (Exception)
			{

				if (Debugger.IsAttached)
				{

					Debugger.Break();

				}


				throw;

			}

			finally
			{

				if (this._logWriter != null)
				{

					this._logWriter.Flush();

				}


				if (this._chainsLogWriter != null)
				{

					this._chainsLogWriter.Flush();

				}

			}

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PanoramaReducer.PanoPic[] Get()
		{

			List<PanoramaReducer.PanoPic> list = new List<PanoramaReducer.PanoPic>();


			foreach (List<PanoramaReducer.PanoPic> collection in this.dicPano.Values)
			{

				list.AddRange(collection);

			}


			return list.ToArray();

		}

		/// <summary>
		/// Sorts by date and drops duplicates, then builds the PanoPic objects with Last/Next links
		/// and fills dicPano. It returns the pictures in date order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private PanoramaReducer.PanoPic[] Init(PictureMeta[] pictures_in)
		{

			PictureMeta[] sortedMetas = pictures_in;


			List<PictureMeta> metaList = new List<PictureMeta>(sortedMetas);


			metaList.Sort(new PanoramaReducer.SortByDateComparer());

			sortedMetas = metaList.ToArray();


			bool removedDuplicate = true;

			decimal minDistance = new decimal(99999999);


			// After each removal the scan restarts from the front with the rebuilt array, since
			// indices have shifted. The loop ends after a full scan that removes nothing.
			while (removedDuplicate)
			{

				removedDuplicate = false;


				for (int i = 0; i < sortedMetas.Length - 1; i++)
				{

					PictureMeta current = sortedMetas[i];

					PictureMeta next = sortedMetas[i + 1];


					IVertex vertex = new GeoVector3(current.PositionX - next.PositionX, current.PositionY - next.PositionY, 0.0);


					decimal distance = GeoVector3.Length(vertex);


					minDistance = Math.Min(distance, minDistance);


					// A pair counts as a duplicate only when the planar distance is not positive
					// and the timestamps are equal; then the later picture of the pair is dropped.
					if (!(distance > decimal.Zero))
					{

						if (current.Timestamp == next.Timestamp)
						{


							metaList.Remove(next);

							sortedMetas = metaList.ToArray();


							removedDuplicate = true;

							break;

						}

					}

				}

			}


			Dictionary<Pair<int>, Pair<int>> cellIndex = new Dictionary<Pair<int>, Pair<int>>();


			PanoramaReducer.PanoPic last = null;


			Vector3d? origin = null;


			PanoramaReducer.PanoPic[] panos = new PanoramaReducer.PanoPic[sortedMetas.Length];


			int count = 0;


			foreach (PictureMeta meta in sortedMetas)
			{

				if (origin == null)
				{

					// The first picture's X/Y, with Z set to 0, is the origin passed to every
					// PanoPic built here.
					origin = new Vector3d?(new Vector3d(meta.PositionX, meta.PositionY, 0.0));


					panos[count++] = (last = new PanoramaReducer.PanoPic(null, meta, origin.Value, cellIndex));

				}

				else
				{

					if (last != null)
					{

						// A gap in both time and space starts a new segment, so the picture gets
						// no Last and the previous one keeps a null Next.
						if (!AreNeighbours(last.Meta, meta))
						{

							last = null;

						}

					}


					PanoramaReducer.PanoPic pano = new PanoramaReducer.PanoPic(last, meta, origin.Value, cellIndex);


					if (last != null)
					{

						last.SetNext(pano);

					}


					last = pano;


					panos[count++] = pano;

				}

			}


			int segmentStarts = 0;

			int segmentEnds = 0;


			foreach (PanoramaReducer.PanoPic pano in panos)
			{

				if (pano.Last == null)
				{

					segmentStarts++;

				}


				if (pano.Next == null)
				{

					segmentEnds++;

				}

			}


			// cellIndex is handed to every PanoPic constructor; its Count then sets the initial
			// capacity of dicPano.
			this.dicPano = new Dictionary<Pair<int>, List<PanoramaReducer.PanoPic>>(cellIndex.Count);


			foreach (PanoramaReducer.PanoPic pano in panos)
			{

				List<PanoramaReducer.PanoPic> cell;


				if (!this.dicPano.TryGetValue(pano.Index, out cell))
				{

					cell = new List<PanoramaReducer.PanoPic>();

					this.dicPano.Add(pano.Index, cell);

				}


				cell.Add(pano);

			}


			return panos;

		}

		/// <summary>
		/// Two pictures are linked when less than 10 seconds apart. Otherwise they are linked only
		/// when their planar X/Y distance is below 10. Example: 8 seconds apart means linked at any
		/// distance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AreNeighbours(PictureMeta x, PictureMeta y)
		{

			TimeSpan timeSpan = new TimeSpan(Math.Abs(x.Date.Ticks - y.Date.Ticks));

			if (timeSpan.TotalSeconds < 10.0)
			{

				return true;

			}


			IVertex vertex = new GeoVector3(x.PositionX - y.PositionX, x.PositionY - y.PositionY, 0.0);


			decimal distance = GeoVector3.Length(vertex);

			if (distance < 10)
			{

				return true;

			}

			return false;

		}

		/// <summary>
		/// Decides whether two pictures overlap and, if so, records each in the other's ClosePanos.
		/// Pictures marked DoNotReduce or on different routes never qualify. Cheap X and Y bounds
		/// checks run before the length is computed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool AreCandidates1(PanoramaReducer.PanoPic x, PanoramaReducer.PanoPic y)
		{


			bool result;


			if (x.Meta.DoNotReduce || y.Meta.DoNotReduce)
			{

				result = false;

			}

			else if (x.Meta.RouteNr != y.Meta.RouteNr)
			{

				result = false;

			}

			else
			{

				float threshold = this._fOverlapThreshold;


				float dx = x.PositionModel.X - y.PositionModel.X;

				if (dx < -threshold || dx > threshold)
				{

					result = false;

				}

				else
				{

					float dy = x.PositionModel.Y - y.PositionModel.Y;

					if (dy < -threshold || dy > threshold)
					{

						result = false;

					}

					else
					{

						// The length of the full Vector3 difference is used. Example: with
						// threshold 2, dx=1.5, dy=1.5 and equal Z, the pair passes the bounds
						// checks but has length 2.12 and is not close.
						float length = (x.PositionModel - y.PositionModel).Length();


						bool close = length < threshold;


						if (close)
						{

							// Direct Last/Next neighbours are excluded even when near, since
							// consecutive shots are expected to be close.
							close = (x.Last != y && x.Next != y && y.Last != x && y.Next != x);

							if (close)
							{

								x.AddClosePano(y);

								y.AddClosePano(x);

							}

						}


						result = close;

					}

				}

			}


			return result;

		}

		/// <summary>
		/// Requires the picture, its Last and Last.Last all to exist and be Candidate1. When Next
		/// is not null, Next, Next.Next and the one after must also exist and be Candidate1. When
		/// Next is null, the forward walk is skipped and only the backward condition applies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AreCandidates2(PanoramaReducer.PanoPic pano)
		{


			bool isCandidate = true;


			PanoramaReducer.PanoPic current = pano;


			int steps = 0;


			while (current != null)
			{

				if (!current.Candidate1)
				{

					isCandidate = false;


					break;

				}


				// steps counts the pictures checked; the walk stops after the third without
				// stepping further.
				if (steps++ == 2)
				{

					break;

				}


				current = current.Last;

				if (current == null)
				{

					isCandidate = false;

				}

			}


			if (isCandidate)
			{

				current = pano.Next;

				steps = 0;


				while (current != null)
				{

					if (!current.Candidate1)
					{

						isCandidate = false;


						break;

					}


					if (steps++ == 2)
					{

						break;

					}


					current = current.Next;

					if (current == null)
					{

						isCandidate = false;

					}

				}

			}


			return isCandidate;

		}

		/// <summary>
		/// Recomputes all flags for the current pictures. Candidate1 comes from pairwise checks
		/// across neighbouring grid buckets, Candidate2 from the run test, and then Candidate2
		/// spreads along same-route links. The total is stored in Candidate2Count for Reduce.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetCandidates(PanoramaReducer.PanoPic[] panos)
		{

			int candidate1Count = 0;


			foreach (PanoramaReducer.PanoPic pano in panos)
			{

				// Per-pass reset: close lists, flags and chain numbers from the previous pass must
				// not leak into this one.
				pano.Candidate2 = (pano.Candidate1 = false);

				pano.ClosePanos = new List<PanoramaReducer.PanoPic>();

				pano.Chain = -1;

			}


			int cellsVisited = 0;


			foreach (List<PanoramaReducer.PanoPic> cell in this.dicPano.Values)
			{

				if (!this.Run)
				{

					throw new TaskAbortException();

				}


				cellsVisited++;


				foreach (PanoramaReducer.PanoPic pano in cell)
				{

					// A picture already flagged as a partner of an earlier picture skips its own
					// search; pairs where both are already flagged are skipped below too, so
					// ClosePanos holds only pairs found while one side was unflagged.
					if (!pano.Candidate1)
					{

						// j and k take the values -10, 0 and 10, which probes the picture's own
						// bucket and the eight keys around it.
						for (int j = -10; j < 20; j += 10)
						{

							for (int k = -10; k < 20; k += 10)
							{

								Pair<int> key = new Pair<int>(pano.Index.V1 + j, pano.Index.V2 + k);


								List<PanoramaReducer.PanoPic> neighbourCell;


								if (this.dicPano.TryGetValue(key, out neighbourCell))
								{

									Debug.Assert(j != 0 || k != 0 || cell == neighbourCell);


									foreach (PanoramaReducer.PanoPic other in neighbourCell)
									{

										if (!this.Run)
										{

											throw new TaskAbortException();

										}


										if (pano != other)
										{

											if (!pano.Candidate1 || !other.Candidate1)
											{

												if (this.AreCandidates1(pano, other))
												{

													if (!pano.Candidate1)
													{

														candidate1Count++;

													}


													if (!other.Candidate1)
													{

														candidate1Count++;

													}


													pano.Candidate1 = (other.Candidate1 = true);

												}

											}

										}

									}

								}

							}

						}

					}

				}

			}


			int candidate1Total = candidate1Count;

			int candidate2Count = 0;

			foreach (PanoramaReducer.PanoPic pano in panos)
			{

				if (pano.Candidate1)
				{

					if (AreCandidates2(pano))
					{

						pano.Candidate2 = true;

						candidate2Count++;

					}

					else
					{

						pano.Candidate2 = false;

					}

				}

			}


			int settled = 0;

			int spreadCount = 0;


			// Repeats full sweeps until one changes nothing. A flagged but unchained picture joins
			// when its Last or Next on the same route is Candidate2. Each change only sets a flag,
			// so the loop ends, and a long run may need several sweeps when filled from the back.
			while (settled != panos.Length)
			{

				settled = 0;

				for (int i = 0; i < panos.Length; i++)
				{

					PanoramaReducer.PanoPic pano = panos[i];

					if (pano.Candidate1 && !pano.Candidate2)
					{

						if (pano.Last != null && pano.Last.Candidate2 && pano.Last.Meta.RouteNr == pano.Meta.RouteNr)
						{

							pano.Candidate2 = true;

							spreadCount++;

						}

						else if (pano.Next != null && pano.Next.Candidate2 && pano.Next.Meta.RouteNr == pano.Meta.RouteNr)
						{

							pano.Candidate2 = true;

							spreadCount++;

						}

						else
						{

							settled++;

						}

					}

					else
					{

						settled++;

					}

				}

			}


			int unchainedCount = 0;

			foreach (PanoramaReducer.PanoPic pano in panos)
			{

				if (pano.Candidate1 && !pano.Candidate2)
				{

					unchainedCount++;

				}

			}


			this.Candidate2Count = candidate2Count + spreadCount;

		}

		/// <summary>
		/// Groups Candidate2 pictures into chains by walking Last and then Next while the route
		/// matches. Each chain is numbered by its position in the returned list and linked to
		/// earlier chains through close pictures.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<PanoramaReducer.PanoChain> GetChains(PanoramaReducer.PanoPic[] panos)
		{

			int chainNr = 0;

			Dictionary<int, List<PanoramaReducer.PanoPic>> chainsByNr = new Dictionary<int, List<PanoramaReducer.PanoPic>>();


			List<PanoramaReducer.PanoChain> chains = new List<PanoramaReducer.PanoChain>();


			foreach (PanoramaReducer.PanoPic panoPic in panos)
			{

				// Pictures already claimed keep their chain, so each picture belongs to at most
				// one chain.
				if (panoPic.Candidate2 && panoPic.Chain == -1)
				{

					List<PanoramaReducer.PanoPic> chainPanos = new List<PanoramaReducer.PanoPic>();

					chainPanos.Add(panoPic);

					int routeNr = panoPic.Meta.RouteNr;

					panoPic.Chain = chainNr;


					PanoramaReducer.PanoPic neighbour = panoPic.Last;

					while (neighbour != null && neighbour.Candidate2 && neighbour.Meta.RouteNr == routeNr)
					{

						Debug.Assert(neighbour.Chain == -1);


						chainPanos.Add(neighbour);

						neighbour.Chain = chainNr;

						neighbour = neighbour.Last;

					}


					neighbour = panoPic.Next;

					while (neighbour != null && neighbour.Candidate2 && neighbour.Meta.RouteNr == routeNr)
					{

						Debug.Assert(neighbour.Chain == -1);


						chainPanos.Add(neighbour);

						neighbour.Chain = chainNr;

						neighbour = neighbour.Next;

					}


					// Sorting by date puts the earliest picture first, which is where PanoChain
					// takes its route and date and where the chain log takes its first entry.
					chainPanos.Sort(new PanoramaReducer.SortByDateComparer());

					chainsByNr.Add(chainNr, chainPanos);


					PanoramaReducer.PanoChain panoChain = new PanoramaReducer.PanoChain(chainNr, chainPanos);

					chains.Add(panoChain);

					// Called once the chain is in the list, so that existing[n] is valid for this
					// chain's number and all earlier ones.
					panoChain.AddNeighbourHood(chains);

					chainNr++;

				}

			}


			return chains;

		}

		/// <summary>
		/// Logs each filtered group as a removed chain, then flushes the writers and closes the
		/// streams. Nulling the writers makes later log calls do nothing. Assumes every filtered
		/// group holds at least one picture, which CheckFilter ensures.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{

			if (this._dicFilteredChains.Count > 0)
			{


				foreach (List<PictureMeta> list in this._dicFilteredChains.Values)
				{

					this.LogRemovedPanoChain(list[0], list[list.Count - 1]);

				}


				this._dicFilteredChains.Clear();

			}


			if (_logWriter != null)
			{

				_logWriter.Flush();

			}


			if (_chainsLogWriter != null)
			{

				_chainsLogWriter.Flush();

			}


			if (_fsLog != null)
			{

				_fsLog.Close();

			}


			if (_fsChainsLog != null)
			{

				_fsChainsLog.Close();

			}


			this._fsLog = (this._fsChainsLog = null);

			this._logWriter = (this._chainsLogWriter = null);

		}

	}

}
