/*
 * Marker attribute whose static Equals treats two objects as equal when they share a runtime type
 * and all properties tagged with it match.
 */
using System;
using System.Linq;

namespace FFsplit.Core
{
	public class RestartRequired : Attribute
	{
		public static bool Equals(object obj1, object obj2)
		{
			if (obj1.GetType() != obj2.GetType())
				return false;
			
			foreach (var prop in obj1.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof (RestartRequired), true).Any()))
			{
				var p1 = prop.GetValue(obj1, null);
				var p2 = prop.GetValue(obj2, null);
				// Two nulls count as a match.
				if (p1 != null && !p1.Equals(p2))
					return false;
				if (p1 == null && p2 != null)
					return false;
			}
			return true;
		}
	}
}
