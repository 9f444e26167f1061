/*
 * Holds a window-message constant, two user32 imports and a helper that lightens or darkens a
 * colour by a fixed amount.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Client
{
	public class Utils
	{
		public Utils()
		{
		}
		
		public const int WM_SYSCOMMAND = 0x0112;
		
		[DllImport("User32.dll", EntryPoint="SendMessageA")]
		public static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, Boolean lParam);
		
		[DllImport("User32.dll")]
		public static extern bool ReleaseCapture();
		
		/// <summary>
		/// Adds addValue to each of R, G and B and clamps each channel to 0–255. Alpha is not
		/// carried over, so the result is opaque: (250,10,100) with +20 gives (255,30,120), and
		/// with -20 gives (230,0,80).
		/// </summary>
		public static Color GetNewColor(Color colorBase, int addValue)
		{
			int r = colorBase.R + addValue;
			r = (r < 0) ? 0 : r;
			r = (r > 255) ? 255 : r;

			int g = colorBase.G + addValue;
			g = (g < 0) ? 0 : g;
			g = (g > 255) ? 255 : g;
			
			int b = colorBase.B + addValue;
			b = (b < 0) ? 0 : b;
			b = (b > 255) ? 255 : b;

			return Color.FromArgb(r, g, b);
		}
	}
}
