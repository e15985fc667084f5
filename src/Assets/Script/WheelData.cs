/*
 * Static wheel physics values: friction 10; bounce and both combine modes are left at zero.
 */
using UnityEngine;

public class WheelData  {


		public static float base_friction=10;

		public static float base_bounce;

		public static int friction_combine;
		public static int bounce_combine;

}
