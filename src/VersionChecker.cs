/*
 * Asks a web service whether the running assembly version is the latest stable release, optionally
 * through a proxy built from the options returned by DeSerialize, and shows a message box when it
 * is not. Check returns false only after that notice is shown.
 */
namespace dotTraf
{
	using System;
	using System.Windows.Forms;
	using System.Net;
	using System.Text;
	
	internal class VersionChecker
	{
		public VersionChecker()
		{
		}

	  
      // Check for latest stable version
      public bool Check()
      {
         // Any exception, from loading options, the network or the service, is caught below and
         // returns true, so a failed check counts as up to date.
         try
         {
            dotTraf.com.lorvovia.www.dotTrafApplication lWS = new dotTraf.com.lorvovia.www.dotTrafApplication();
            Options tOptions = new Options().DeSerialize();
            WebProxy tProxy = null;
            if(tOptions.UseProxy == true) 
            {
               tProxy = new WebProxy(tOptions.ProxyServer, (ushort)tOptions.ProxyPort);
               tProxy.BypassProxyOnLocal = true;
               // Credentials are attached only when a non-empty user name is set, and
               // PreAuthenticate then sends them with the first request.
               if(tOptions.ProxyUser != null && tOptions.ProxyUser != string.Empty)
               {
                  tProxy.Credentials = new NetworkCredential(tOptions.ProxyUser, tOptions.ProxyPassword);
                  lWS.PreAuthenticate = true;
               }
               lWS.Proxy = tProxy;
            }
            dotTraf.com.lorvovia.www.CheckVersionResult tResult= null;
            // A failed first call is retried once, and if the retry throws too, the outer catch
            // returns true.
            try
            {
               tResult = lWS.CheckLatestStableVersion(VersionManagement.GetAssemblyVersion());
            }
            catch(Exception) 
            {
               tResult = lWS.CheckLatestStableVersion(VersionManagement.GetAssemblyVersion());
            }
            if(tResult.UpToDate == true) return true;
            else
            {
               StringBuilder tString = new StringBuilder();
               tString.Append("Your copy of .Traf is out of date.\n\nYour current version is : ");
               tString.Append(VersionManagement.GetAssemblyVersion());
               tString.Append("\nLast stable version released ");
               tString.Append(tResult.Released.ToString());
               tString.Append(" is : ");
               tString.Append(tResult.LatestVersion);
               tString.Append("\n\nPlease check http://www.lorvovia.com for latest version of .Traf!");
               MessageBox.Show(tString.ToString(), Program.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
               return false;
            }
         }
         catch(Exception) { return true; }
      } // End of Check
   }
} // End of dotTraf
