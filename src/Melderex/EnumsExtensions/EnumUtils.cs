/*
 * Adds an extension method that reads the text of an enum value's Description attribute, which IAS
 * uses to build feed file extensions.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using UnityEngine;

namespace Melderex.EnumsExtensions
{
	public static class EnumUtils
	{
		/// <summary>
		/// A generic extension method that aids in reflecting  and retrieving any attribute that is applied to an enum.
		/// </summary>
		/// <remarks>
		/// http://stackoverflow.com/questions/479410/enum-tostring-with-user-friendly-strings
		/// </remarks>
		public static string GetDescription (this Enum en)
		{
			try {   
				// GetMember looks the member up by its name, so a combined flags value or an
				// undefined number finds no member and falls through to the name.
				MemberInfo[] memInfo = en.GetType ().GetMember (en.ToString ());
				if (memInfo != null && memInfo.Length > 0) {
					object[] attributes = memInfo [0].GetCustomAttributes (typeof(DescriptionAttribute), false);
					if (attributes != null && attributes.Length > 0)
						return (( DescriptionAttribute)attributes [0]).Description;
				}
			} catch (Exception e) {
				Debug.Log (e.Message);
			}
			// Reached when there is no attribute or when reflection threw; the plain ToString text
			// is returned instead.
			return en.ToString ();
		}
	}
}
