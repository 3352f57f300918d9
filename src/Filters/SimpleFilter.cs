/*
 * Applies in-place pixel adjustments to a Bitmap: inversion, grayscale, brightness, contrast,
 * gamma and per-channel color offsets. Each method locks the whole bitmap as 24-bit pixels and
 * walks the rows with a raw byte pointer. At the end of each row it skips the padding that makes
 * Stride larger than three bytes per pixel, and it unlocks the bitmap before returning. Parameter
 * checks run before the lock, so a false result means the bitmap was not touched; otherwise the
 * result is true.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SlideStudio.Filters
{
	/// <summary>
	/// Stateless: every member is static and works only on the Bitmap passed in.
	/// </summary>
	public class SimpleFilter
	{
		//Inverts a bitmap	
		public static bool Invert(Bitmap b)
		{	
			// GDI+ still lies to us - the return format is BGR, NOT RGB.
			BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			int stride = bmData.Stride;
			System.IntPtr Scan0 = bmData.Scan0;
			unsafe
			{
				byte * p =(byte*) (void*) Scan0; 
				// These are the bytes at the end of each row beyond the pixel data. For example, a
				// 3-pixel-wide image has 9 pixel bytes and a Stride of 12, so 3 bytes are skipped
				// per row.
				int nOffset = stride - b.Width*3;
				int nWidth = b.Width * 3;
				for(int y=0;y < b.Height; ++y)
				{
					// The loop iterates bytes, not pixels, because inversion treats blue, green
					// and red alike.
					for(int x=0; x < nWidth; ++x )
					{	
						// The new value is 255 minus the byte, so 0 becomes 255 and 200 becomes
						// 55; applying the filter twice restores the image.
						p[0] = (byte)(255-p[0]);
						++p;
					}
					p += nOffset;
				}
			}
			b.UnlockBits (bmData); 
			return true;
		}

		//Converts a color bitmap to grayscale
		public static bool GrayScale(Bitmap b)
		{	
			// GDI+ still lies to us - the return format is BGR, NOT RGB.
			BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			int stride = bmData.Stride;
			System.IntPtr Scan0 = bmData.Scan0;

			unsafe {
				byte * p=(byte*) (void*) Scan0; 
				byte red, green, blue;
				int nOffset = stride - b.Width*3;
			
				for(int y=0; y < b.Height; ++y)
				{
				   for(int x=0; x < b.Width; ++x )
				      {
						blue = p[0]; green = p[1]; red = p[2]; 
					     // The luma weights sum to 1, so the result stays within 0..255. Pure red
					     // (255,0,0) gives 76.245, which is truncated to 76 and written to all
					     // three channels.
					     p[0] = p[1] = p[2] = (byte)(.299 * red 
								    + .587 * green 
								    + .114 * blue);
					     p+=3;
					}
					p+=nOffset;
				}
			}
			b.UnlockBits (bmData);
			return true;
		}
		
		//Brightens a bitmap by the specified amount
		public static bool Brightness(Bitmap b, int nBrightness)
		{	if(nBrightness < -255 || nBrightness > 255)
				return false;

			// GDI+ still lies to us - the return format is BGR, NOT RGB.
			BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			int stride = bmData.Stride;
			System.IntPtr Scan0 = bmData.Scan0;
			// nVal is an int so the sum can leave 0..255 before it is clamped.
			int nVal = 0;
			unsafe
			{
				byte * p =(byte*) (void*) Scan0; 
				int nOffset = stride - b.Width*3;
				int nWidth = b.Width * 3;

				for(int y=0;y < b.Height; ++y)
				{
					for(int x=0; x < nWidth; ++x )
					{	
						// The same offset is added to every channel byte; for example, 200 + 100 =
						// 300 clamps to 255, and 30 - 50 clamps to 0.
						nVal = p[0] + nBrightness;

							if (nVal < 0) nVal = 0;
							if(nVal > 255)	nVal = 255;

						p[0] = (byte)nVal;
						++p;
					}
					p += nOffset;
				}
			}
			b.UnlockBits (bmData); 
			return true;
		}


		//Enhances the contrast of a bitmap by the specified factor
		public static bool Contrast(Bitmap b, sbyte nContrast)
		{
			// sbyte allows -128..127, but only -100..100 is accepted.
			if(nContrast < -100) return false;
			if(nContrast > 100) return false;

			double pixel = 0, contrast = (100.0+nContrast)/100.0;
			// The factor is squared: 50 gives 1.5 squared = 2.25, 0 gives 1 (no change), and -100
			// gives 0, which turns every channel into mid-gray 127.
			contrast *= contrast;
			int red, green, blue;

			// GDI+ still lies to us - the return format is BGR, NOT RGB.
			BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			int stride = bmData.Stride;
			System.IntPtr Scan0 = bmData.Scan0;
			
			unsafe
			{
				byte * p =(byte*) (void*) Scan0; 
				int nOffset = stride - b.Width * 3;
				for(int y=0; y < b.Height; ++y)
				{
					for(int x=0; x < b.Width; ++x )
					{	
						blue = p[0];green = p[1]; red = p[2];
					
						// The channel is scaled to 0..1, stretched around the 0.5 midpoint, then
						// scaled back to 0..255. With factor 2.25, red 200 gives (0.784 - 0.5) *
						// 2.25 + 0.5 ≈ 1.14, times 255 ≈ 290.6, which is clamped to 255.
						pixel = red/255.0;
						pixel -= 0.5;
						pixel *= contrast;
						pixel += 0.5;
						pixel *= 255;
						if(pixel < 0) pixel = 0;
						if(pixel > 255) pixel = 255;			
						p[2] = (byte) pixel;

						pixel = green/255.0;
						pixel -= 0.5;
						pixel *= contrast;
						pixel += 0.5;
						pixel *= 255;
						if(pixel < 0) pixel = 0;
						if(pixel > 255) pixel = 255;			
						p[1] = (byte) pixel;

						pixel = blue/255.0;
						pixel -= 0.5;
						pixel *= contrast;
						pixel += 0.5;
						pixel *= 255;
						if(pixel < 0) pixel = 0;
						if(pixel > 255) pixel = 255;			
						p[0] = (byte) pixel;
						
						p+=3;
					}
					p+=nOffset;
				}
			}
			b.UnlockBits(bmData);
			return true;
		}


		//Adjust the gamma levels of the bitmap
		public static bool Gamma(Bitmap b, double red, double green, double blue)
		{
			// Each channel's gamma must lie in 0.2..5.
			if(red < .2 || red > 5) return false;
			if(green < .2 || green > 5) return false;
			if(blue < .2 || blue > 5) return false;

			byte[] redGamma = new byte[256];
			byte[] greenGamma = new byte[256];
			byte[] blueGamma = new byte[256];

            // One 256-entry lookup table is built per channel so the pixel loop does only array
            // lookups. Entry i is 255 * (i/255)^(1/gamma), rounded; for example, gamma 2 maps 64
            // to about 128. Gamma above 1 brightens and below 1 darkens, while 0 and 255 map to
            // themselves.
            for (int i=0; i<256; i++) 
			{
				redGamma[i] = (byte)Math.Min(255, (int)((255.0 * Math.Pow(i / 255.0, 1.0 / red)) + 0.5));
				greenGamma[i] = (byte)Math.Min(255, (int)((255.0 * Math.Pow(i / 255.0, 1.0 / green)) + 0.5));
				blueGamma[i] = (byte)Math.Min(255, (int)((255.0 * Math.Pow(i / 255.0, 1.0 / blue)) + 0.5));
			}

			// GDI+ still lies to us - the return format is BGR, NOT RGB.
			BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			int stride = bmData.Stride;
			System.IntPtr Scan0 = bmData.Scan0;
			unsafe
			{
				byte * p =(byte*) (void*) Scan0; 
				int nOffset = stride - b.Width*3;
				
				for(int y=0; y < b.Height; ++y)
				{
					for(int x=0; x < b.Width; ++x )
					{
						// Each byte indexes the table for its own channel.
						p[2] = redGamma[p[2]];
						p[1] = greenGamma[p[1]];
						p[0] = blueGamma[p[0]];
						p+=3;
					}
					p+=nOffset;
				}
			}

			b.UnlockBits(bmData);
			return true;
		}
				
		//Adjusts the brightness of individual color channels
		public static bool Color(Bitmap b, int red, int green, int blue)
		{
			// Offsets are per channel, each limited to -255..255.
			if(red < -255 || red > 255) return false;
			if(green < -255 || green > 255) return false;
			if(blue < -255 || blue > 255) return false;

			// GDI+ still lies to us - the return format is BGR, NOT RGB.
			BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			int stride = bmData.Stride;
			System.IntPtr Scan0 = bmData.Scan0;

			unsafe
			{
				byte * p =(byte*) (void*) Scan0; 
				int nOffset = stride - b.Width*3;
					int nPixel=0;
				for(int y=0;y < b.Height; ++y)
				{
					for(int x=0; x < b.Width; ++x )
					{
						// This is the same add-and-clamp as Brightness, but with a separate offset
						// for each channel. For example, red 200 with offset 100 gives 300, which
						// is stored as 255.
						nPixel = p[2] + red;
						nPixel = Math.Max(nPixel, 0); 
						p[2] = (byte)(Math.Min(255, nPixel));

						nPixel = p[1] + green;
						nPixel = Math.Max(nPixel, 0); 
						p[1] = (byte)(Math.Min(255, nPixel));

						nPixel = p[0] + blue;
						nPixel = Math.Max(nPixel, 0); 
						p[0] = (byte)(Math.Min(255, nPixel));
						
						p+=3;
					}
					p+=nOffset;
				}
			}

			b.UnlockBits(bmData);
			return true;
		}
	}
}
