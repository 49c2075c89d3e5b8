using System;
using System.Xml.Serialization;
using SlimMath;
using Shared.Core.Common;
using Shared.Geo.Common;
using System.Collections.Generic;

namespace Shared.Geo.Common {
	public class Navigator {
		public class NavData {
			private readonly Vector3d _vecPosition;
			private readonly Vector3d _vecDirection;
			private readonly TimeSpan _tsCurrent;
			public Vector3d Position { get { return _vecPosition; } }
			public Vector3d Direction { get { return _vecDirection; } }
			public TimeSpan Current { get { return _tsCurrent; } }
			internal NavData (Vector3d vecPosition, Vector3d vecDirection, TimeSpan tsCurrent) {
				_vecPosition = vecPosition;
				_vecDirection = vecDirection;
				_tsCurrent = tsCurrent;
			}
		}

		private readonly IList <NavNode> _lstNodes;
		private readonly TimeSpan _tsStart;
		private readonly TimeSpan _tsEnd;
		private readonly NavJump _nodeStart;
		public TimeSpan Start { get { return _tsStart; } }
		public TimeSpan End { get { return _tsEnd; } }

		/// <summary>
		/// Moves through time in slices that end at every node start or end before the moment, so
		/// each slice lies inside or outside any given node. For example, nodes at 0 to 2s and 1 to
		/// 3s with moment 2.5s give slices ending at 1, 2 and 2.5s.
		/// </summary>
		public NavData Navigate (TimeSpan tsMoment) {
			TimeSpan tsLast = TimeSpan.Zero; // Track sliding start position
			Vector3d vecPosition = _nodeStart.Position; // Initial position from start node
			Vector3d vecDirection = _nodeStart.Direction; // Initial direction from start node
			while (true) {
				TimeSpan tsAct = tsMoment; // until reach moment
				foreach(NavNode navNode in _lstNodes) {
					TimeSpan tsActStart = navNode.Start;
					TimeSpan tsActEnd = navNode.End;
					// Picks the earliest boundary after the current slice start that still comes
					// before the moment.
					if(tsActStart > tsLast && tsActStart < tsAct)
						tsAct = tsActStart; // start time only matter if it is later than last sliding start and earlier than actual access
					if (tsActEnd > tsLast && tsActEnd < tsAct)
						tsAct = tsActEnd; // end time only matter if it is later than last sliding start and earlier than actual access
				}
				// Jumps that start at this slice start set the position and direction before any
				// tween in the slice moves them.
				foreach(NavNode navNode in _lstNodes) {
					if (navNode.Start == tsLast)
						navNode.NavigateStart(ref vecPosition, ref vecDirection); // navigate in time = node.Start == tsLastStart
				}
				foreach(NavNode navNode in _lstNodes) {
					TimeSpan tsNodeStart = navNode.Start;
					// Only nodes covering the whole slice contribute, with times taken relative to
					// each node's start.
					if (tsLast >= tsNodeStart && tsAct <= navNode.End)
						navNode.Navigate(tsLast - tsNodeStart, tsAct - tsNodeStart, ref vecPosition, ref vecDirection);
				}
				// The loop ends only when no boundary lies before the moment. Each pass moves the
				// slice start strictly forward.
				if (tsAct == tsMoment)
					break; // Moment can be reached in current access directly
				tsLast = tsAct; // Slide last start position forward
			}
			return new NavData(vecPosition,vecDirection,tsMoment);
		}

		private bool IsStartJump(NavNode n) => n.Start == _tsStart && n is NavJump;
	}
}
