using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace dotTraf
{
	/// <summary>
	/// Static helpers that report the running assembly's version and build small strings from times
	/// and page markup.
	/// </summary>
	internal class VersionManagement
	{
		public static string GetAssemblyVersion()
		{
			// Version string
			Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;
			StringBuilder sbVersion = new StringBuilder();
			sbVersion.Append(appVersion.Major.ToString());
			sbVersion.Append(".");
			sbVersion.Append(appVersion.Minor.ToString());
			sbVersion.Append(".");
			sbVersion.Append(appVersion.Build.ToString());
			return sbVersion.ToString();
		}

		/// <summary>
		/// Build the POST SurfaceID attempt
		/// </summary>
		/// <returns></returns>
		public static string GetSurface()
		{
			string time = string.Empty;
			try
			{
				// Seconds since the Unix epoch, taken from UtcNow so the local time zone does not
				// shift the value.
				TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1);
				time = t.TotalSeconds.ToString("F3");
				// Keeps the whole seconds plus the three fractional digits written above, with the
				// separator removed; this first attempt expects a comma as the decimal separator.
				return (time.Substring(0, time.IndexOf(",")) + time.Substring(time.IndexOf(",") + 1, 3));
			}
			catch (Exception)
			{
				// Falls back to a dot separator when the comma attempt throws, e.g.
				// "1700000000.123" gives "1700000000123".
				return (time.Substring(0, time.IndexOf(".")) + time.Substring(time.IndexOf(".") + 1, 3));
			}
		}

		/// <summary>
		/// Retrieve the main URL of a web page
		/// </summary>
		/// <param name="Master"></param>
		/// <returns></returns>
		public static Uri RetrieveSubVersion(string Master)
		{
			try
			{
				// The markers are looked for in a lowered copy, and the address is cut from the
				// markup as it is.
				string lower = Master.ToLower();
				// The +6 skips past href= and the opening quote, and the -7 also drops the closing
				// quote before "><img", leaving only the bare address.
				String Address = Master.Substring(lower.IndexOf("href=") + 6, lower.IndexOf("><img") - lower.IndexOf("href=") - 7);
				return new Uri(Address);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return new Uri("http://www.vendor.example");
			}
		}
	}
}
