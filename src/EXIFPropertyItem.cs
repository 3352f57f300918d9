using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;

namespace SlideStudio
{
	/// <summary>
	/// The EXIF tag ids that Img keeps from an image file.
	/// </summary>
	public enum KnownEXIFIDCodes
	{
		ImageDescription = 270,
		Manufacturer = 271,
		Model = 272,
		Orientation = 274,
		DateTime = 306,
		ExposureTime = 33434,
		FNumber = 33437,
		ExposureProgram = 34850,
		ISOSpeedRatings = 34855,
		MaxApertureValue = 37381,
		FocalLength = 37386
	}

	/// <summary>
	/// A fraction as EXIF stores it; a whole number tag reads as that number over 1.
	/// </summary>
	public class EXIFRational
	{
		public long Numerator;
		public long Denominator;

		public EXIFRational(long numerator, long denominator)
		{
			this.Numerator = numerator;
			this.Denominator = denominator;
		}

		/// <summary>
		/// The value as a decimal number, for example 28/5 gives "5.6".
		/// </summary>
		public override string ToString()
		{
			return ((double)this.Numerator / this.Denominator).ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// One EXIF property of an image, with its raw bytes (little-endian, as GDI+ hands them) and
	/// their readings as text, date and fraction.
	/// </summary>
	public class EXIFPropertyItem
	{
		private KnownEXIFIDCodes exifCode;
		private short type;
		private byte[] value;

		public EXIFPropertyItem(PropertyItem propItem)
		{
			this.exifCode = (KnownEXIFIDCodes)propItem.Id;
			this.type = propItem.Type;
			this.value = propItem.Value;
		}

		public KnownEXIFIDCodes EXIFCode
		{
			get { return this.exifCode; }
		}

		public byte[] Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// ASCII text up to the closing zero.
		/// </summary>
		public string ParsedString
		{
			get
			{
				int length = Array.IndexOf(this.value, (byte)0);
				if (length < 0)
				{
					length = this.value.Length;
				}
				return Encoding.ASCII.GetString(this.value, 0, length);
			}
		}

		/// <summary>
		/// The date of a "yyyy:MM:dd HH:mm:ss" value; DateTime.MinValue when it is no such date.
		/// </summary>
		public DateTime ParsedDate
		{
			get
			{
				try
				{
					return DateTime.ParseExact(this.ParsedString.Trim(), "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture);
				}
				catch
				{
					return DateTime.MinValue;
				}
			}
		}

		/// <summary>
		/// RATIONAL (5) and SRATIONAL (10) give their fraction; SHORT (3) and LONG (4) the number
		/// over 1.
		/// </summary>
		public EXIFRational ParsedRational
		{
			get
			{
				switch (this.type)
				{
					case 3:
						return new EXIFRational(ReadUInt(0, 2), 1);
					case 4:
						return new EXIFRational(ReadUInt(0, 4), 1);
					case 10:
						return new EXIFRational((int)ReadUInt(0, 4), (int)ReadUInt(4, 4));
					default:
						return new EXIFRational(ReadUInt(0, 4), ReadUInt(4, 4));
				}
			}
		}

		private long ReadUInt(int offset, int size)
		{
			long result = 0;
			for (int i = size - 1; i >= 0; i--)
			{
				result = (result << 8) | this.value[offset + i];
			}
			return result;
		}
	}
}
