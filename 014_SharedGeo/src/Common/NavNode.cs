/*
 * Defines timed navigation steps that change a position and direction passed by reference. Each
 * node covers Start to End, which is Start plus Duration. A jump has zero duration and overwrites
 * both vectors when it starts. A tween picks an easing animation from its transition and equation,
 * and a translation moves the position by the change in eased offset between two times measured
 * from its own Start. Vector3d properties are XmlIgnore, and their GeoVector3 counterparts carry
 * the values through XML serialization.
 */
using System;
using System.Xml.Serialization;
using SlimMath;
using Shared.Core.Common;
using Shared.Geo.Common;

namespace Shared.Geo.Common {
	[Serializable]
	public abstract class NavNode {
		private TimeSpan _tsStart;
		public TimeSpan Start { get { return _tsStart; } set { _tsStart = value; } }
		[XmlIgnore]
		public TimeSpan End { get { return Start + Duration; } }
		private TimeSpan _tsDuration;
		public virtual TimeSpan Duration { get { return _tsDuration; } set { _tsDuration = value; } }
		/// <summary>
		/// The base versions do nothing, so a subclass overrides only the step it needs.
		/// </summary>
		public virtual void NavigateStart (ref Vector3d vecPosition, ref Vector3d vecDirection) { }
		public virtual void Navigate (TimeSpan tsFrom, TimeSpan tsTo, ref Vector3d vecPosition, ref Vector3d vecDirection) { }
	}

	[Serializable]
	public class NavJump : NavNode {
		private Vector3d _vecPosition;
		private Vector3d _vecDirection;
		/// <summary>
		/// The setter ignores the value, so End always equals Start.
		/// </summary>
		public override TimeSpan Duration { get { return TimeSpan.Zero; } set { } }
		/// <summary>
		/// Replaces both vectors instead of adding to them, so whatever was applied before is
		/// discarded.
		/// </summary>
		public override void NavigateStart(ref Vector3d vecPosition, ref Vector3d vecDirection) {
			vecPosition = Position;
			vecDirection = Direction;
		}
		[XmlIgnore]
		public Vector3d Position { get { return _vecPosition; } set { _vecPosition = value; } }
		public GeoVector3 PositionGeo { get { return new GeoVector3(Position); } set { this.Position = value.ToVector3d(); } }
		[XmlIgnore]
		public Vector3d Direction { get { return _vecDirection; } set { _vecDirection = value; } }
		public GeoVector3 DirectionGeo { get { return new GeoVector3(Direction); } set { this.Direction = value.ToVector3d(); } }
	}

	[Serializable]
	public abstract class NavTween : NavNode {
		private TweenTransition _transition;
		private TweenEquation _equation;
		public TweenTransition Transition { get { return _transition; } set { _transition = value; } }
		public TweenEquation Equation { get { return _equation; } set { _equation = value; } }
		public Animation.DAnimation GetTweenAnimation () {
			// Wraps the pair so the equation is passed as nullable.
			return Animation.Resolve (new Pair<TweenTransition, TweenEquation?> (this.Transition, this.Equation));
		}
	}

	[Serializable]
	public class NavTranslation : NavTween {
		private Vector3d _vecTranslation;

		[XmlIgnore]
		public Vector3d Translation { get { return _vecTranslation; } set { _vecTranslation = value; } }

		public GeoVector3 TranslationGeo { get { return new GeoVector3(Translation); } set { this.Translation = value.ToVector3d(); } }

		/// <summary>
		/// Applies only the change between the two eased offsets, so successive calls over
		/// adjoining intervals add up to the full translation. For example, if Calculate yields
		/// (2,0,0) at tsFrom and (5,0,0) at tsTo, the position moves by (3,0,0). Direction is left
		/// unchanged.
		/// </summary>
		public override void Navigate(TimeSpan tsFrom, TimeSpan tsTo, ref Vector3d vecPosition, ref Vector3d vecDirection) {
			Vector3d vecTranslation = Translation;
			Vector3d vecFrom = Vector3dTween.Instance.Calculate(tsFrom, Duration, Vector3d.Zero, vecTranslation, GetTweenAnimation());
			Vector3d vecTo = Vector3dTween.Instance.Calculate(tsTo, Duration, Vector3d.Zero, vecTranslation, GetTweenAnimation());
			vecPosition = vecPosition + (vecTo - vecFrom);
		}
	}
}
