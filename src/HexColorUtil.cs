using System;
using System.Drawing;

namespace SlideStudio {
	/// <summary> 
	/// HexColorUtil contains static utility methods for converting back and forth
	/// between .NET Color classes and strings of hexadecimal numbers.
	/// </summary>
	sealed class HexColorUtil {
		private HexColorUtil() {}

		// Quick utility function for flipping strings end to end
		public static string ReverseString(string inStr) {
			string outStr = "";
			for(int i=inStr.Length-1; i>=0; i--) {
				outStr += inStr[i];
			}
			return outStr;
		}

		// Converts a single hex value to a decimal value
		public static int HexToInt(string hexstr) {
			// Upper-casing first lets lowercase digits use the 'A'-'F' branch.
			hexstr = hexstr.ToUpper();
			int result = 0;
			char[] strChar = hexstr.ToCharArray();
			for(int i=strChar.Length-1;i>=0;i--) {
				if((strChar[i]>='0') && (strChar[i]<='9')) {
					// Subtracting 48 turns '0'-'9' into 0-9, and 55 turns 'A' into 10. For
					// example, "1F" gives 1*16 + 15 = 31.
					result+=(strChar[i]-48)*(int)(System.Math.Pow(16.0,strChar.Length-1-i));
				} else if((strChar[i]>='A') && (strChar[i]<='F')) {
					result+=(strChar[i]-55)*(int)Math.Pow(16.0,strChar.Length-1-i);
				} else {
					// Any non-hex character makes the whole result 0, not just that digit.
					result = 0;
					break;
				}
			}
			return result;
		}
		
		// Converts a single decimal value to a hex value
		public static string IntToHex(int hexint) {
			int n=1;
			int digit;
			string rString="";
			// Digits come out least significant first. For example, 255 gives 'F' and then 'F',
			// and 0 gives "0".
			for(;(hexint+15)>System.Math.Pow(16,n-1);n++) {
				digit=(int)(hexint%Math.Pow(16,n));
				digit=(int)(digit/System.Math.Pow(16,n-1));
				if(digit<=9) {
					rString+=(char)(digit+48);
				} else {
					rString+=(char)(digit+55);
				}
				hexint-=digit;
			}
			return ReverseString(rString);
		}

		// Converts a single decimal value to a hex value
		// Forces a zero pad
		public static string IntToHex(int hexint, int length) {
			string hexvalue = IntToHex(hexint);
			string pad = "";
			// Only pads; a value longer than length is returned whole.
			if(hexvalue.Length<length) {
				for(int i=0;i<length-hexvalue.Length;i++) {
					pad+="0";
				}
			}
			return (pad+hexvalue);
		}
		
		// Converts a hex string to a .NET Color object
		public static Color HexToColor(string hexString) {
			Color rVal;
			int rInt = 0;
			int gInt = 0;
			int bInt = 0;

			// Anything other than exactly "#RRGGBB" gives White. A bad digit pair gives 0 for that
			// channel only.
			if(hexString.StartsWith("#") && hexString.Length==7) {
				rInt = HexToInt(hexString.Substring(1,2));
				gInt = HexToInt(hexString.Substring(3,2));
				bInt = HexToInt(hexString.Substring(5,2));
				rVal = Color.FromArgb(rInt, gInt, bInt);
			} else {
				rVal = Color.White;
			}
			return rVal;
		}

		// Converts a .NET Color object to a hex string
		public static string ColorToHex(Color actColor) {
			// Each channel is padded to two digits, so R=10 gives "0A".
			return "#" + IntToHex(actColor.R,2) + IntToHex(actColor.G,2) + IntToHex(actColor.B,2);
		}
	}

}
