using System;

namespace SlideStudio
{
	/// <summary>
	/// Verifies serial numbers.
	/// </summary>
	internal sealed class TTSNVerifier
	{
		private TTSNVerifier()
		{
		}

		/// <summary>
		/// Fits a number to exactly 'digits' characters. FormatInt(7, 3) gives "007" and
		/// FormatInt(12345, 4) gives "2345".
		/// </summary>
		public static string FormatInt (int input, int digits)
		{
			string par = input.ToString();
			string outputStr = input.ToString();

			// if output  is the same a input do nothing
			if (par.Length == digits)
			{
				return outputStr;
			}
			// if the output is shorter pad it with leading zeros
			if (par.Length < digits)
			{
				for (int i = par.Length; i < digits; i++)
				{
					outputStr = "0" + outputStr;
				}
			}
			// if the output is longer keep only the last digits
			if (par.Length > digits)
			{
				return outputStr.Substring (par.Length - digits , digits);
			}

			return outputStr;
		}

		/// <summary>
		/// Reads the first 17 characters as five 3-digit fields and one 2-digit field and turns
		/// them into a 4-digit check value. Input that is too short or not numeric yields "ERROR".
		/// </summary>
		private static string GenerateTestNumber (string inpStr)
		{
			try
			{
				int zahl_1 = Convert.ToInt32 (inpStr.Substring (0, 3));
				int zahl_2 = Convert.ToInt32 (inpStr.Substring (3, 3));
				int zahl_3 = Convert.ToInt32 (inpStr.Substring (6, 3));
				int zahl_4 = Convert.ToInt32 (inpStr.Substring (9, 3));
				int zahl_5 = Convert.ToInt32 (inpStr.Substring (12, 3));
				int zahl_6 = Convert.ToInt32 (inpStr.Substring (15, 2));

				return FormatInt ((zahl_1 + zahl_2 + (zahl_3 * 12) + (zahl_4 + zahl_5 + (zahl_6 * 27)) + 9371) * 17 + 819, 4);
			}
			catch
			{
				return "ERROR";
			}
		}

		/// <summary>
		/// Expects at least 27 characters: seven 3-character groups at offsets 0, 4, 8 up to 24,
		/// each followed by one separator character that is dropped. The groups are reordered 3, 1,
		/// 6, 0, 5, 2, 4 into a 21-character string.
		/// </summary>
		private static string DeScrambleTTSN (string inpStr)
		{
			string prt0 = inpStr.Substring (0, 3);
			string prt1 = inpStr.Substring (4, 3);
			string prt2 = inpStr.Substring (8, 3);
			string prt3 = inpStr.Substring (12, 3);
			string prt4 = inpStr.Substring (16, 3);
			string prt5 = inpStr.Substring (20, 3);
			string prt6 = inpStr.Substring (24, 3);

			return	prt3 +
				prt1 +
				prt6 +
				prt0 +
				prt5 +
				prt2 +
				prt4;
		}

		public static bool TestTTSN (string inpStr)
		{
			// Only a 27-character string is reordered, which keeps the substrings in
			// DeScrambleTTSN in range.
			if (inpStr.Length == 27)
			{
				string testStr = DeScrambleTTSN (inpStr);

				// The last 4 of the 21 characters must equal the check value of the first 17.
				if (testStr.EndsWith (TTSNVerifier.GenerateTestNumber (testStr.Substring (0, 17))))
					return true;
				else
					return false;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Also requires characters 4 to 6 of the reordered string to equal version.
		/// </summary>
		public static bool TestTTSN (string inpStr, string version)
		{
			// test if it is a TTSN number with GenerateTestNumber
			if (TestTTSN (inpStr))
			{
				// if yes
				string testStr = DeScrambleTTSN (inpStr);

				// check if is the right version
				if (testStr.Substring (4, 3) == version)
					return true;
				else
					return false;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Also requires the first two reordered characters to equal product. Each overload
		/// reorders the input again.
		/// </summary>
		public static bool TestTTSN (string inpStr, string version, string product)
		{
			// test if it is a TTSN number with GenerateTestNumber
			// and the version is right
			if (TestTTSN (inpStr, version))
			{
				// if yes
				string testStr = DeScrambleTTSN (inpStr);

				// check if is the right product
				if (testStr.Substring (0, 2) == product)
					return true;
				else
					return false;
			}
			else
			{
				return false;
			}

		}
	}
}
