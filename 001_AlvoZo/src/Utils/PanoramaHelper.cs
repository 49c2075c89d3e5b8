using System;
using System.Runtime.CompilerServices;

using SlimMath;

using AlvoZo.NET;

namespace AlvoZo.Utils
{
	public static class PanoramaHelper
	{
		public enum PanoramaLookDirection
		{
			Front,
			FrontRight,
			Right,
			RearRight,
			Rear,
			RearLeft,
			Left,
			FrontLeft
		}

		/// <summary>    Angle between.   </summary>
		/// <param name="vector1">   The first vector.   </param>
		/// <param name="vector2">   The second vector.   </param>
		/// <returns>    A float.    </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double AngleBetween(Vector3 vector1, Vector3 vector2, bool b0to360 = false)
		{
			// Signed angle in the X/Z plane only; Y is ignored. Atan2 of the 2D cross and dot
			// products gives degrees in (-180, 180].
			double dDistance = (vector1.X * vector2.Z) - (vector2.X * vector1.Z);
			double dDot = (vector1.X * vector2.X) + (vector1.Z * vector2.Z);
			double dAngle = Math.Atan2(dDistance, dDot) * (180 / Math.PI);

			while(b0to360 && dAngle < 0) dAngle = dAngle + 360;

			return dAngle;
		}

		/// <summary>    Gets the world matrix of the panorama.   </summary>
		/// <param name="iPanoramaIndex">   The panorama index.   </param>
		/// <param name="fOffsetYaw_def">   (Optional) The offset in the yaw axis of the compass. The yaw axis of the compass is offset by PI/2 (90°)</param>
		/// <returns>    The world matrix.    </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Matrix GetWorldMatrix(int iPanoramaIndex, float fOffsetYaw_def = 0)
		{
			float fYawDeg = AlvoZoNET.GetPanoramaOrientationYaw(iPanoramaIndex);
			float fPitchDeg = AlvoZoNET.GetPanoramaOrientationPitch(iPanoramaIndex);
			float fRollDeg = AlvoZoNET.GetPanoramaOrientationRoll(iPanoramaIndex);
			// Yaw is shifted by -90 before the caller's offset is added, so an offset of 180 gives
			// a net yaw shift of +90.
			fYawDeg -= 90;
			fYawDeg += fOffsetYaw_def;
			// inverted roll for opengl rotation
			fRollDeg = -fRollDeg;
			
			float fYawRad = MathHelper.DegreesToRadians(fYawDeg);
			float fPitchRad = MathHelper.DegreesToRadians(fPitchDeg);
			float fRollRad = MathHelper.DegreesToRadians(fRollDeg);

			// Pitch above PI is mirrored to 2*PI minus pitch, e.g. 200° becomes 160°.
			if (fPitchRad > Math.PI) fPitchRad = Convert.ToSingle(Math.PI * 2) - fPitchRad;

			Vector3 vectorX = new Vector3(1, 0, 0);
			Vector3 vectorY = new Vector3(0, 1, 0);
			Vector3 vectorZ = new Vector3(0, 0, 1);

			Matrix matWorld = Matrix.Identity;
			
			// yaw first
			Vector3 vectorYn = Vector3.TransformNormal(vectorY, matWorld);
			Matrix matHdgRotation = Matrix.RotationAxis(vectorYn, fYawRad);
			matWorld *= matHdgRotation;

			// roll second
			Vector3 vectorZn = Vector3.TransformNormal(vectorZ, matWorld);
			Matrix matRollRotation = Matrix.RotationAxis(vectorZn, fRollRad);
			matWorld *= matRollRotation;

			// pitch last
			Vector3 vectorXn = Vector3.TransformNormal(vectorX, matWorld);
			Matrix matPitchRotation = Matrix.RotationAxis(vectorXn, fPitchRad);
			matWorld *= matPitchRotation;

			return matWorld;
		}

		/// <summary>    Gets panorama direction in the world.   </summary>
		/// <param name="iPanoramaIndex">   The panorama index.   </param>
		/// <returns>    The panorama direction.    </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3 GetPanoramaDirection(int iPanoramaIndex)
		{
			// get the world matrix of the panorama
			Matrix matWorld = GetWorldMatrix(iPanoramaIndex, 180);

			// vector direction of panorama
			Vector3 vectorDirection = new Vector3(0, 0, 1);
			// Forward is +Z in panorama space. The 180 offset passed above turns it to face the
			// panorama's viewing direction.
			Vector3 vectorDirectionTransformed = Vector3.TransformNormal(vectorDirection, matWorld);
			Vector3 vectorDirectionAfterWorld = new Vector3(vectorDirectionTransformed.X, vectorDirectionTransformed.Y, vectorDirectionTransformed.Z);

			return vectorDirectionAfterWorld;
		}

		/// <summary>    Gets panorama direction angle.   </summary>
		/// <param name="iPanoramaIndex">   The panorama index.   </param>
		/// <returns>    The panorama direction angle.    </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetPanoramaDirectionAngle(int iPanoramaIndex)
		{
			// panorama direction
			Vector3 vectorDirection = GetPanoramaDirection(iPanoramaIndex);
			// The vertical part is dropped so only the heading counts. AngleBetween ignores Y
			// anyway.
			vectorDirection.Y = 0;

			// angle between north and panorama direction
			double douAngleNorthToPanoramaDirection = AngleBetween(new Vector3(0, 0, 1), vectorDirection, true);

			return douAngleNorthToPanoramaDirection;
		}

		/// <summary>    Gets camera angle relative to panorama angle.   </summary>
		/// <param name="dPanoramaAngle">   The panorama angle.   </param>
		/// <param name="dCameraAngle">   The camera angle.   </param>
		/// <returns>    The camera angle relative to panorama angle.    </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetCameraAngleRelativeToPanoramaAngle(double dPanoramaAngle, double dCameraAngle)
		{
			// Result lies in [0, 360]. Exactly 360 is kept, not wrapped to 0, e.g. 10 - 30 = -20
			// becomes 340.
			double dCameraAngleRelativeToPanoramaAngle = dCameraAngle - dPanoramaAngle;
			while (dCameraAngleRelativeToPanoramaAngle < 0) dCameraAngleRelativeToPanoramaAngle += 360;
			while (dCameraAngleRelativeToPanoramaAngle > 360) dCameraAngleRelativeToPanoramaAngle -= 360;

			return dCameraAngleRelativeToPanoramaAngle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetCameraAngleRelativeToPanoramaAngle(int iPanoramaIndex, double dCameraAngle)
		{
			// panorama direction and angle in relation to north
			double dPanoramaAngle = GetPanoramaDirectionAngle(iPanoramaIndex);

			return GetCameraAngleRelativeToPanoramaAngle(dPanoramaAngle, dCameraAngle);
		}

		/// <summary>    Gets panorama look direction from angle.   </summary>
		/// <exception cref="Exception">    angle out of range! </exception>
		/// <param name="cameraAngleRelativeToPanoramaAngle">   The camera angle relative to panorama angle.   </param>
		/// <param name="anglePanoramaCenterRelativeToCarDrivingDirection">   (Optional) The angle between panorama center and driving direction of the vehicle. (straight 0, 90° -> -90°)</param>
		/// <returns>    The panorama look direction from angle.    </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PanoramaLookDirection GetPanoramaLookDirectionfromAngle(
			double dCameraAngleRelativeToPanoramaAngle,
			double anglePanoramaCenterRelativeToCarDrivingDirection = 0)
		{
			// The optional offset turns the angle from panorama centre into vehicle driving
			// direction, e.g. 350 + 20 = 370 wraps to 10, which is Front.
			double dTotalAngle = dCameraAngleRelativeToPanoramaAngle + anglePanoramaCenterRelativeToCarDrivingDirection;
			// 0 / 360
			while (dTotalAngle < 0) dTotalAngle += 360;
			while (dTotalAngle > 360) dTotalAngle -= 360;

			// Eight 45° sectors centred on 0, 45, 90 and so on. Front wraps across 0/360, so an
			// input of 360 also maps to Front.
			if (dTotalAngle >= 337.5 || dTotalAngle < 22.5) {
				return PanoramaLookDirection.Front;
			} else if (dTotalAngle >= 22.5 && dTotalAngle < 67.5) {
				return PanoramaLookDirection.FrontRight;
			} else if (dTotalAngle >= 67.5 && dTotalAngle < 112.5) {
				return PanoramaLookDirection.Right;
			} else if (dTotalAngle >= 112.5 && dTotalAngle < 157.5) {
				return PanoramaLookDirection.RearRight;
			} else if (dTotalAngle >= 157.5 && dTotalAngle < 202.5) {
				return PanoramaLookDirection.Rear;
			} else if (dTotalAngle >= 202.5 && dTotalAngle < 247.5) {
				return PanoramaLookDirection.RearLeft;
			} else if (dTotalAngle >= 247.5 && dTotalAngle < 292.5) {
				return PanoramaLookDirection.Left;
			} else if (dTotalAngle >= 292.5 && dTotalAngle < 337.5) {
				return PanoramaLookDirection.FrontLeft;
			} else {
				if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
				throw new Exception(ProtectedStrings.Get(1302) + dTotalAngle);
			}
		}
	}
}
