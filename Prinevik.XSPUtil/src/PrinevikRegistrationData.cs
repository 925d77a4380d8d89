/*
 * Holds a user name and three 4-character registration blocks. It can be built from the blocks,
 * from a combined code string, or from a name alone with null blocks.
 */
using System;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Microsoft.Win32;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// An immutable value type; the fields are readonly, and the blocks are null when no valid code
	/// is known.
	/// </summary>
	public struct PrinevikRegistrationData 
	{
		public readonly string Username;
		public readonly string Code1;
		public readonly string Code2;
		public readonly string Code3;
		public PrinevikRegistrationData(string Username, string Code1, string Code2, string Code3)
		{
			this.Username = Username;
			this.Code1 = Code1;
			this.Code2 = Code2;
			this.Code3 = Code3;
		}

		/// <summary>
		/// Spaces and dashes are stripped first, so "ABCD-1234-WXYZ" and "ABCD 1234 WXYZ" both give
		/// the three blocks. Anything after 12 characters is ignored. A null or shorter code throws
		/// inside the try and leaves all three blocks null.
		/// </summary>
		public PrinevikRegistrationData(string Username, string RegCode)
		{
			this.Username = Username;
			try
			{
				RegCode = RegCode.Replace(" ", "").Replace("-", "");
				this.Code1 = RegCode.Substring(0, 4);
				this.Code2 = RegCode.Substring(4, 4);
				this.Code3 = RegCode.Substring(8, 4);
			}
			catch (Exception ex) 
			{
				this.Code1 = null;
				this.Code2 = null;
				this.Code3 = null;
			}
		}

		public PrinevikRegistrationData(string Username)
		{
			this.Username = Username;
			this.Code1 = null;
			this.Code2 = null;
			this.Code3 = null;
		}

		public override string ToString()
		{
			// Joins the blocks with single spaces, e.g. "ABCD 1234 WXYZ". This is a display form,
			// not the stored form.
			return this.Code1 + " " + this.Code2 + " " + this.Code3;
		}
	}
}
