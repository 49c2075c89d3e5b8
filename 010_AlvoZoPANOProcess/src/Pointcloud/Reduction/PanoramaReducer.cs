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
			public PanoramaReducer.PanoPic Last;
			public PanoramaReducer.PanoPic Next;
			public List<PanoramaReducer.PanoPic> ClosePanos;
			public readonly PictureMeta Meta;
			public bool Candidate1;
			public bool Candidate2;
			public readonly Vector3 PositionModel;
			public readonly Pair<int> Index;
			public int Chain;


			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{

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

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddClosePano(PanoramaReducer.PanoPic n)
			{

				this.ClosePanos.Add(n);


				// The close-photo set is made transitive. Photos close to n become close to this
				// photo, and the Contains check stops the recursion.
				foreach (PanoramaReducer.PanoPic panoPic in n.ClosePanos)
				{

					if (panoPic != this && !this.ClosePanos.Contains(panoPic))
					{

						this.AddClosePano(panoPic);

					}

				}

			}

		}

		private class PanoChain
		{
			private readonly List<PanoramaReducer.PanoPic> listpanos;

			public readonly List<int> NeighboursChains;

			public readonly int Chain;

			public readonly int RouteNr;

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

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddNeighbourHood(List<PanoramaReducer.PanoChain> existing)
			{


				foreach (PanoramaReducer.PanoPic panoPic in this.listpanos)
				{

					Debug.Assert(panoPic.Chain == this.Chain);


					foreach (PanoramaReducer.PanoPic panoPic2 in panoPic.ClosePanos)
					{

						if (panoPic2.Chain != this.Chain && panoPic2.Chain != -1)
						{

							PanoramaReducer.PanoChain panoChain = existing[panoPic2.Chain];

							AddNeighbour(panoChain, existing);

							panoChain.AddNeighbour(this, existing);

						}

					}

				}

			}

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



				// Neighbourhood is transitive: the neighbours of a neighbour are merged in, so
				// NeighboursChains holds the whole connected group.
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
			/// Marks this chain and its whole neighbour group as dirty, and returns how many chains
			/// were newly marked.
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

		private class PanoPicFilter
		{
			private class FilterByInputfile : IComparer<Triple<int, int, string>>
			{
				public readonly string panorama;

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
				/// An include list is turned into the complementary exclude ranges. For example,
				/// include 5-7 gives exclude [int.MinValue,4] and [8,int.MaxValue], and an empty
				/// include list excludes everything.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				private void ConvertIncludeToExclude()
				{

					if (this.filterfunction == PanoramaReducer.Filter.include)
					{

						List<Triple<int, int, string>> list = this.Panos;

						this.Panos = new List<Triple<int, int, string>>();


						if (list.Count == 0)
						{

							this.Panos.Add(new Triple<int, int, string>(-2147483648, 2147483647, this.panorama));

						}

						else
						{

							int num = -2147483648;


							foreach (Triple<int, int, string> triple in list)
							{

								if (num < triple.V1)
								{

									this.Panos.Add(new Triple<int, int, string>(num, triple.V1 - 1, this.panorama));

								}


								// Guards against overflow when a range ends at int.MaxValue.
								if (triple.V2 < 2147483647)
								{

									num = triple.V2 + 1;

								}

							}


							this.Panos.Add(new Triple<int, int, string>(num, 2147483647, this.panorama));

						}


						this.Panos.Sort(this);

						this.filterfunction = PanoramaReducer.Filter.exclude;

					}

				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				public void SetFilter(string filter)
				{


					filter = filter.Trim();


					this.Panos = new List<Triple<int, int, string>>();

					string[] array = filter.Split(new char[]
					{

						';'

					});


					foreach (string text in array)
					{

						if (!string.IsNullOrEmpty(text))
						{

							int num;

							if (int.TryParse(text.Trim(), out num))
							{

								this.Panos.Add(new Triple<int, int, string>(num, num, this.panorama));

							}

							else
							{

								string[] array3 = text.Split(new char[]
								{

									'-'

								});

								if (array3.Length != 2)
								{

									throw new Exception("unable to interprete limit " + text);

								}

								int num2 = int.Parse(array3[0].Trim());

								int num3 = int.Parse(array3[1].Trim());

								if (num3 < num2)
								{

									throw new Exception("element " + text + " in filter expression less then 0");

								}

								this.Panos.Add(new Triple<int, int, string>(num2, num3, this.panorama));

							}

						}

					}


					this.Panos.Sort(this);


					if (this.Panos.Count > 1)
					{

						Triple<int, int, string> triple = this.Panos[0];


						for (int k = 1; k < this.Panos.Count; k++)
						{

							Triple<int, int, string> triple2 = this.Panos[k];

							// Intervals sorted by start must not overlap. Touching ends, such as
							// 1-5 and 5-9, pass this check.
							if (triple2.V1 < triple.V2)
							{

								throw new Exception("overlapping intervals in filter expreesion " + filter);

							}

							triple = triple2;

						}

					}


					// The conversion only happens if the filter function is already include, so
					// the order of filter and filterfunction lines in the config does not matter.
					this.filterfunction = this.requestedFilterfunction;
					this.ConvertIncludeToExclude();

				}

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

				[MethodImpl(MethodImplOptions.NoInlining)]
				public bool Matches(PictureMeta pic, out object filterobject)
				{


					string fileName = pic.FileName;


					decimal[] array = null;

					CoreTools.GetDecimals(fileName, ref array);


					int num;


					if (array != null && array.Length != 0)
					{

						// The photo number is the last number found in the file name, taken as its
						// absolute value.
						num = (int)array[array.Length - 1];

					}

					else
					{

						throw new Exception("unable to get nr " + fileName);

					}


					if (num < 0)
					{

						num = -num;

					}


					foreach (Triple<int, int, string> triple in this.Panos)
					{

						if (num >= triple.V1 && num <= triple.V2)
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

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void Init(string strConfigfile)
			{

				int num = 0;

				this._dicByInputfile = new Dictionary<string, PanoramaReducer.PanoPicFilter.FilterByInputfile>();


				PanoramaReducer.PanoPicFilter.FilterByInputfile filterByInputfile = null;


				int num2 = 0;


				try
				{

					using (FileStream fileStream = new FileStream(strConfigfile, FileMode.Open))
					{

						StreamReader streamReader = new StreamReader(fileStream);


						while (!streamReader.EndOfStream)
						{

							string text = streamReader.ReadLine();

							num2++;


							if (!string.IsNullOrEmpty(text) && !text.StartsWith("#"))
							{

								string[] array = text.Split(new char[]
								{

									'='

								});


								if (array.Length != 2)
								{

									throw new Exception("no equal sign in line ");

								}


								string text2 = array[0].Trim().ToLower();

								switch (text2)
								{

									case "panorama":
									{

										// Each "panorama" line closes the previous block. A
										// duplicate panorama name makes Add throw, and that error
										// is reported with the line number.
										if (filterByInputfile != null)
										{

											this._dicByInputfile.Add(filterByInputfile.panorama, filterByInputfile);

										}


										filterByInputfile = new PanoramaReducer.PanoPicFilter.FilterByInputfile(array[1].Trim());

										break;

									}

									case "filter":
									{

										if (filterByInputfile == null)
										{

											throw new Exception("expected keyword Filename before configkeyword");

										}


										filterByInputfile.SetFilter(array[1]);

										break;

									}

									case "filterfunction":
									{

										if (filterByInputfile == null)
										{

											throw new Exception("expected keyword Filename before configkeyword");

										}


										filterByInputfile.SetFilterFunction(array[1]);

										break;

									}

								}

							}

						}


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

						num2,

						" : ",

						ex.Message

					}), ex);

				}

			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool CheckFilter(string strCurrentPanoramafile, PictureMeta pic, out object filterobject)
			{


				string fileName = pic.FileName;


				PanoramaReducer.PanoPicFilter.FilterByInputfile filterByInputfile;


				if (!this._dicByInputfile.TryGetValue(strCurrentPanoramafile, out filterByInputfile))
				{

					if (Debugger.IsAttached)
					{

						Debugger.Break();

					}


					throw new Exception("pano " + strCurrentPanoramafile + " not found in filter file");

				}


				bool result;


				// Returns true when the photo is dismissed. An exclude match dismisses the photo,
				// and so does an include miss.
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

		private class PanoChainSorter : IComparer<PanoramaReducer.PanoChain>
		{
			private readonly List<int> RoutePriorities;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PanoChainSorter()
			{ }

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PanoChainSorter(int minRouteNr, int maxRouteNr)
			{

				this.RoutePriorities = new List<int>();


				// The upper bound is exclusive, so maxRouteNr itself gets IndexOf -1 and sorts
				// ahead of every listed route.
				for (int i = minRouteNr; i < maxRouteNr; i++)
				{

					this.RoutePriorities.Add(i);

				}

			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int Compare(PanoramaReducer.PanoChain x, PanoramaReducer.PanoChain y)
			{

				// When route priorities are set, the route order decides first, and the time of
				// day is compared only within the same route.
				if (this.RoutePriorities != null && x.RouteNr != y.RouteNr)
				{

					int index = this.RoutePriorities.IndexOf(x.RouteNr);

					int index2 = this.RoutePriorities.IndexOf(y.RouteNr);


					return Comparer<int>.Default.Compare(index, index2);

				}


				// Seconds away from noon for the chain's first photo. For example, 10:30:00 gives
				// 2*3600 - 1800 = 5400 and 13:30:00 gives 3600 + 1800 = 5400, so both are equally
				// far from noon.
				int num = Math.Abs(x.Date.Hour - 12) * 60 * 60;

				if (x.Date.Hour < 12)
				{

					num -= x.Date.Minute * 60 + x.Date.Second;

				}

				else
				{

					num += x.Date.Minute * 60 + x.Date.Second;

				}


				int num2 = Math.Abs(y.Date.Hour - 12) * 60 * 60;

				if (y.Date.Hour < 12)
				{

					num2 -= y.Date.Minute * 60 + y.Date.Second;

				}

				else
				{

					num2 += y.Date.Minute * 60 + y.Date.Second;

				}


				return Comparer<int>.Default.Compare(num, num2);

			}

		}

		public enum Filter
		{
			exclude,
			include
		}

		private class SortByDateComparer : global::Shared.Formats.Panorama.SortByDateComparer, IComparer<PanoramaReducer.PanoPic>
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int Compare(PanoPic x, PanoPic y)
			{

				return base.Compare(x.Meta, y.Meta);

			}

		}

		private Dictionary<Pair<int>, List<PanoramaReducer.PanoPic>> dicPano;

		private FileStream _fsLog;

		private StreamWriter _logWriter;

		private FileStream _fsLog2;

		private StreamWriter _logWriter2;

		private readonly PanoramaReducer.PanoPicFilter _filter;

		private Dictionary<object, List<PictureMeta>> _dicFilteredChains;

		private float _fOverlapThreshold;

		private IGeometry _inputRegion;

		private Func<bool> _getRun;

		private int Candidate2Count;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckFilter(string strCurrentPanoramafile, PictureMeta pic)
		{


			bool result = false;

			object arg = null;

			// The region test comes first. A photo outside the region is dismissed without
			// consulting the config filter.
			if (_filter != null || _inputRegion != null)
			{
				result = false;


				if (_inputRegion != null)
				{


					Point location = new Point(pic.PositionX, pic.PositionY);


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

				if (result)
				{

					List<PictureMeta> value;

					// Dismissed photos are grouped by the object that rejected them, so that
					// Dispose can log the first and last photo of each group as one removed chain.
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

			PanoramaReducer.PanoPic panoPic = panochain.Panos[0];

			PanoramaReducer.PanoPic panoPic2 = panochain.Panos[panochain.Count - 1];

			LogRemovedPanoChain(panoPic.Meta, panoPic2.Meta);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LogRemovedPanoChain(PictureMeta first, PictureMeta last)
		{

			if (_logWriter2 == null) return ;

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


			this._logWriter2.WriteLine(stringBuilder.ToString());

		}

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
		/// Removes every photo of the chain from its grid cell, drops cells that become empty, and
		/// logs each photo and then the chain. It always returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool Remove(PanoramaReducer.PanoChain list)
		{

			foreach (PanoramaReducer.PanoPic panoPic in list.Panos)
			{

				List<PanoramaReducer.PanoPic> list2 = this.dicPano[panoPic.Index];


				bool flag = list2.Remove(panoPic);

				Debug.Assert(flag);


				this.LogRemovedPano(panoPic.Meta);


				if (list2.Count == 0)
				{

					this.dicPano.Remove(panoPic.Index);

				}

			}


			this.LogRemovedPanoChain(list);


			return true;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PictureMeta[] Reduce(PictureMeta[] pictures)
		{

			try
			{

				PanoramaReducer.PanoPic[] array = this.Init(pictures);

				this.Candidate2Count = 1;


				int num = 0;

				List<int> list = new List<int>();


				bool flag = false;


				List<PanoramaReducer.PanoChain> chains = null;


				while (this.Candidate2Count > 0)
				{

					num++;


					this.SetCandidates(array);


					flag = false;


					// Stops when no chain candidates remain, or when the candidate count repeats
					// the last recorded value after more than two passes; the repeat check ends a
					// loop that has stopped making progress.
					if (this.Candidate2Count == 0 || (list.Count > 2 && this.Candidate2Count == list[list.Count - 1]))
					{

						chains = GetChains(array);

						break;

					}


					list.Add(this.Candidate2Count);


					List<PanoramaReducer.PanoChain> list2 = this.GetChains(array);


					PanoramaReducer.PanoChain[] clones = list2.ToArray();


					// The parameterless sorter has no route priorities, so chains are ordered only
					// by distance of their start time from noon, closest to noon first.
					PanoramaReducer.PanoChainSorter comparer = new PanoramaReducer.PanoChainSorter();

					list2.Sort(comparer);


					int num2 = 0;

					int num3 = 0;

					int num4 = 0;

					int num5 = 0;


					for (int i = 0; i < list2.Count; i++)
					{

						PanoramaReducer.PanoChain panoChain = list2[i];


						// A chain marked dirty touched a chain removed earlier in this pass and is
						// kept until the next pass, when chains are rebuilt from scratch.
						if (!panoChain.Dirty)
						{

							num4++;


							// A chain with no overlapping neighbours is kept; only a chain that
							// overlaps others is removed, and its whole neighbourhood is marked
							// dirty so that no two overlapping chains are removed in the same
							// pass.
							if (panoChain.NeighboursChains.Count != 0)
							{

								int num6 = 0;

								List<int> list3 = new List<int>();


								int num7 = 0;


								foreach (int index in panoChain.NeighboursChains)
								{

									// Neighbour indexes are chain numbers, which equal positions
									// in the unsorted array, so lookups use clones rather than the
									// sorted list.
									PanoramaReducer.PanoChain panoChain2 = clones[index];


									int num8 = panoChain2.MarkDirty(clones, list3);

									num6 += num8;

									num7 = Math.Max(num8, num7);

								}


								num5 += num6;

								num3 = Math.Max(num3, num7);

								num2++;

								bool flag2 = this.Remove(panoChain);

								if (flag2)
								{

									// The index is stepped back so that the element shifted into
									// this slot is not skipped.
									list2.RemoveAt(i--);

								}


								flag = true;

							}

						}

					}


					// The survivors are rebuilt from the grid dictionary, because Remove deletes
					// photos there and not in the working array.
					PanoramaReducer.PanoPic[] array2 = this.Get();

					array = array2;

				}


				List<PanoramaReducer.PanoPic> list4 = new List<PanoramaReducer.PanoPic>(array);


				list4.Sort(new PanoramaReducer.SortByDateComparer());

				array = list4.ToArray();


				PictureMeta[] array3 = new PictureMeta[array.Length];


				for (int j = 0; j < array.Length; j++)
				{

					array3[j] = array[j].Meta;

				}


				this.dicPano = null;


				if (this._logWriter != null)
				{

					this._logWriter.Flush();

				}


				if (this._logWriter2 != null)
				{

					this._logWriter2.Flush();

				}


				return array3;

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


				if (this._logWriter2 != null)
				{

					this._logWriter2.Flush();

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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PanoramaReducer.PanoPic[] Init(PictureMeta[] pictures_in)
		{

			PictureMeta[] array = pictures_in;


			List<PictureMeta> list = new List<PictureMeta>(array);


			list.Sort(new PanoramaReducer.SortByDateComparer());

			array = list.ToArray();


			bool flag = true;

			decimal d = new decimal(99999999);


			while (flag)
			{

				flag = false;


				for (int i = 0; i < array.Length - 1; i++)
				{

					PictureMeta panoPic2 = array[i];

					PictureMeta panoPic3 = array[i + 1];


					IVertex vertex = new GeoVector3(panoPic2.PositionX - panoPic3.PositionX, panoPic2.PositionY - panoPic3.PositionY, 0.0);


					decimal num = GeoVector3.Length(vertex);


					d = Math.Min(num, d);


					// Exact duplicates, meaning the same planar position and the same timestamp,
					// are removed one at a time, and the scan restarts after each removal because
					// the array is rebuilt.
					if (!(num > decimal.Zero))
					{

						if (panoPic2.Timestamp == panoPic3.Timestamp)
						{


							list.Remove(panoPic3);

							array = list.ToArray();


							flag = true;

							break;

						}

					}

				}

			}


			Dictionary<Pair<int>, Pair<int>> dictionary = new Dictionary<Pair<int>, Pair<int>>();


			PanoramaReducer.PanoPic panoPic = null;


			Vector3d? vector3d = null;


			PanoramaReducer.PanoPic[] array2 = new PanoramaReducer.PanoPic[array.Length];


			int num2 = 0;


			foreach (PictureMeta panoPic2 in array)
			{

				if (vector3d == null)
				{

					vector3d = new Vector3d?(new Vector3d(panoPic2.PositionX, panoPic2.PositionY, 0.0));


					array2[num2++] = (panoPic = new PanoramaReducer.PanoPic(null, panoPic2, vector3d.Value, dictionary));

				}

				else
				{

					if (panoPic != null)
					{

						// A gap in time and in distance breaks the linked list, so the new photo
						// starts a new route segment with no Last.
						if (!AreNeighbours(panoPic.Meta, panoPic2))
						{

							panoPic = null;

						}

					}


					PanoramaReducer.PanoPic panoPic4 = new PanoramaReducer.PanoPic(panoPic, panoPic2, vector3d.Value, dictionary);


					if (panoPic != null)
					{

						panoPic.SetNext(panoPic4);

					}


					panoPic = panoPic4;


					array2[num2++] = panoPic4;

				}

			}


			int num3 = 0;

			int num4 = 0;


			foreach (PanoramaReducer.PanoPic panoPic5 in array2)
			{

				if (panoPic5.Last == null)
				{

					num3++;

				}


				if (panoPic5.Next == null)
				{

					num4++;

				}

			}


			// Groups photos by grid cell so that the overlap search only looks at nearby cells.
			this.dicPano = new Dictionary<Pair<int>, List<PanoramaReducer.PanoPic>>(dictionary.Count);


			foreach (PanoramaReducer.PanoPic panoPic6 in array2)
			{

				List<PanoramaReducer.PanoPic> list3;


				if (!this.dicPano.TryGetValue(panoPic6.Index, out list3))
				{

					list3 = new List<PanoramaReducer.PanoPic>();

					this.dicPano.Add(panoPic6.Index, list3);

				}


				list3.Add(panoPic6);

			}


			return array2;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AreNeighbours(PictureMeta x, PictureMeta y)
		{

			// Consecutive photos stay linked in one route if they are less than 10 seconds apart
			// or less than 10 units apart in the plane.
			TimeSpan timeSpan = new TimeSpan(Math.Abs(x.Date.Ticks - y.Date.Ticks));

			if (timeSpan.TotalSeconds < 10.0)
			{

				return true;

			}


			IVertex vertex = new GeoVector3(x.PositionX - y.PositionX, x.PositionY - y.PositionY, 0.0);


			decimal num = GeoVector3.Length(vertex);

			if (num < 10)
			{

				return true;

			}

			return false;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool AreCandidates1(PanoramaReducer.PanoPic x, PanoramaReducer.PanoPic y)
		{


			bool result;


			// Photos flagged DoNotReduce, or photos on different routes, never count as
			// overlapping.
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

				float num = this._fOverlapThreshold;


				float num2 = x.PositionModel.X - y.PositionModel.X;

				// Cheap per-axis rejection before the vector length is computed.
				if (num2 < -num || num2 > num)
				{

					result = false;

				}

				else
				{

					float num3 = x.PositionModel.Y - y.PositionModel.Y;

					if (num3 < -num || num3 > num)
					{

						result = false;

					}

					else
					{

						float length = (x.PositionModel - y.PositionModel).Length();


						bool flag = length < num;


						if (flag)
						{

							// Direct route neighbours are always close, so they are not counted as
							// an overlap; only photos that do not follow each other directly are.
							flag = (x.Last != y && x.Next != y && y.Last != x && y.Next != x);

							if (flag)
							{

								x.AddClosePano(y);

								y.AddClosePano(x);

							}

						}


						result = flag;

					}

				}

			}


			return result;

		}

		/// <summary>
		/// A photo is a chain candidate only if it and the two photos before it, and the three
		/// photos after it, are all overlap candidates. Reaching either end of the linked route
		/// before that count is met disqualifies it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AreCandidates2(PanoramaReducer.PanoPic pano)
		{


			bool flag = true;


			PanoramaReducer.PanoPic panoPic = pano;


			int num = 0;


			while (panoPic != null)
			{

				if (!panoPic.Candidate1)
				{

					flag = false;


					break;

				}


				if (num++ == 2)
				{

					break;

				}


				panoPic = panoPic.Last;

				if (panoPic == null)
				{

					flag = false;

				}

			}


			if (flag)
			{

				panoPic = pano.Next;

				num = 0;


				while (panoPic != null)
				{

					if (!panoPic.Candidate1)
					{

						flag = false;


						break;

					}


					if (num++ == 2)
					{

						break;

					}


					panoPic = panoPic.Next;

					if (panoPic == null)
					{

						flag = false;

					}

				}

			}


			return flag;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetCandidates(PanoramaReducer.PanoPic[] panos)
		{

			int num = 0;


			foreach (PanoramaReducer.PanoPic panoPic in panos)
			{

				panoPic.Candidate2 = (panoPic.Candidate1 = false);

				panoPic.ClosePanos = new List<PanoramaReducer.PanoPic>();

				panoPic.Chain = -1;

			}


			int num2 = 0;


			foreach (List<PanoramaReducer.PanoPic> list in this.dicPano.Values)
			{

				if (!this.Run)
				{

					throw new TaskAbortException();

				}


				num2++;


				foreach (PanoramaReducer.PanoPic panoPic2 in list)
				{

					if (!panoPic2.Candidate1)
					{

						// Checks the 3x3 block of grid cells around the photo. The step of 10 is
						// the cell stride used by Index.
						for (int j = -10; j < 20; j += 10)
						{

							for (int k = -10; k < 20; k += 10)
							{

								Pair<int> key = new Pair<int>(panoPic2.Index.V1 + j, panoPic2.Index.V2 + k);


								List<PanoramaReducer.PanoPic> list2;


								if (this.dicPano.TryGetValue(key, out list2))
								{

									Debug.Assert(j != 0 || k != 0 || list == list2);


									foreach (PanoramaReducer.PanoPic panoPic3 in list2)
									{

										if (!this.Run)
										{

											throw new TaskAbortException();

										}


										if (panoPic2 != panoPic3)
										{

											// A pair is skipped only when both photos are already
											// candidates, since testing it again would add no new
											// flag.
											if (!panoPic2.Candidate1 || !panoPic3.Candidate1)
											{

												if (this.AreCandidates1(panoPic2, panoPic3))
												{

													if (!panoPic2.Candidate1)
													{

														num++;

													}


													if (!panoPic3.Candidate1)
													{

														num++;

													}


													panoPic2.Candidate1 = (panoPic3.Candidate1 = true);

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


			int num3 = num;

			int num4 = 0;

			foreach (PanoramaReducer.PanoPic panoPic4 in panos)
			{

				if (panoPic4.Candidate1)
				{

					if (AreCandidates2(panoPic4))
					{

						panoPic4.Candidate2 = true;

						num4++;

					}

					else
					{

						panoPic4.Candidate2 = false;

					}

				}

			}


			int num5 = 0;

			int num6 = 0;


			// Spreads the chain flag to overlap candidates whose direct predecessor or successor
			// on the same route is already flagged. The loop repeats until a full sweep changes
			// nothing, that is, until every photo is counted as settled.
			while (num5 != panos.Length)
			{

				num5 = 0;

				for (int i = 0; i < panos.Length; i++)
				{

					PanoramaReducer.PanoPic panoPic5 = panos[i];

					if (panoPic5.Candidate1 && !panoPic5.Candidate2)
					{

						if (panoPic5.Last != null && panoPic5.Last.Candidate2 && panoPic5.Last.Meta.RouteNr == panoPic5.Meta.RouteNr)
						{

							panoPic5.Candidate2 = true;

							num6++;

						}

						else if (panoPic5.Next != null && panoPic5.Next.Candidate2 && panoPic5.Next.Meta.RouteNr == panoPic5.Meta.RouteNr)
						{

							panoPic5.Candidate2 = true;

							num6++;

						}

						else
						{

							num5++;

						}

					}

					else
					{

						num5++;

					}

				}

			}


			int num7 = 0;

			foreach (PanoramaReducer.PanoPic panoPic6 in panos)
			{

				if (panoPic6.Candidate1 && !panoPic6.Candidate2)
				{

					num7++;

				}

			}


			this.Candidate2Count = num4 + num6;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<PanoramaReducer.PanoChain> GetChains(PanoramaReducer.PanoPic[] panos)
		{

			int num = 0;

			Dictionary<int, List<PanoramaReducer.PanoPic>> dictionary = new Dictionary<int, List<PanoramaReducer.PanoPic>>();


			List<PanoramaReducer.PanoChain> list = new List<PanoramaReducer.PanoChain>();


			foreach (PanoramaReducer.PanoPic panoPic in panos)
			{

				if (panoPic.Candidate2 && panoPic.Chain == -1)
				{

					List<PanoramaReducer.PanoPic> list2 = new List<PanoramaReducer.PanoPic>();

					list2.Add(panoPic);

					int meta = panoPic.Meta.RouteNr;

					panoPic.Chain = num;


					PanoramaReducer.PanoPic last = panoPic.Last;

					// Walks backwards and then forwards along the linked route while photos stay
					// flagged and stay on the same route. The resulting list is sorted by date, so
					// Panos[0] is the earliest photo.
					while (last != null && last.Candidate2 && last.Meta.RouteNr == meta)
					{

						Debug.Assert(last.Chain == -1);


						list2.Add(last);

						last.Chain = num;

						last = last.Last;

					}


					last = panoPic.Next;

					while (last != null && last.Candidate2 && last.Meta.RouteNr == meta)
					{

						Debug.Assert(last.Chain == -1);


						list2.Add(last);

						last.Chain = num;

						last = last.Next;

					}


					list2.Sort(new PanoramaReducer.SortByDateComparer());

					dictionary.Add(num, list2);


					PanoramaReducer.PanoChain panoChain = new PanoramaReducer.PanoChain(num, list2);

					list.Add(panoChain);

					// Adding neighbours right after each chain is created lets links be made in
					// both directions to chains that already exist. Close photos in chains created
					// later still have Chain == -1 at this point, so they are linked from the
					// later chain's side.
					panoChain.AddNeighbourHood(list);

					num++;

				}

			}


			return list;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{

			// Filtered groups are logged here, before the writers are flushed and the log streams
			// closed.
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


			if (_logWriter2 != null)
			{

				_logWriter2.Flush();

			}


			if (_fsLog != null)
			{

				_fsLog.Close();

			}


			if (_fsLog2 != null)
			{

				_fsLog2.Close();

			}


			this._fsLog = (this._fsLog2 = null);

			this._logWriter = (this._logWriter2 = null);

		}

	}

}
