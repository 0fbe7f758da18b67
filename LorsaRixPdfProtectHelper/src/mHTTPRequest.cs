using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using System.Text;
namespace LorsaRix.PdfProtectHelper
{
	public static class mHTTPRequest
	{
		
		/// <summary>
		/// A timeout of -1 means HttpWebRequest waits indefinitely. Only a 200 response returns its
		/// body, decoded as UTF-8. Every failure surfaces as an Exception with the text "Unable to
		/// execute URL.", and a WebException ends up wrapped twice.
		/// </summary>
		public static string ExecuteUrl(string fullUrl, bool bAllowAutoRedirect = true, int iTimeout = -1)
		{
			int intErr = 10;
			System.Net.HttpWebRequest request = null;
			intErr = 20;
			System.Net.HttpWebResponse response = null;
			// This sets the protocols for the whole process, not just for this request.
			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
			intErr = 30;
			
			try
			{
				intErr = 40;
				request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(fullUrl);
				intErr = 50;
				request.AllowAutoRedirect = bAllowAutoRedirect;
				intErr = 60;
				request.Timeout = iTimeout;
				intErr = 70;
				
				try
				{
					intErr = 80;
					response = (System.Net.HttpWebResponse)request.GetResponse();
					intErr = 90;
					
					switch (response.StatusCode)
					{
						case System.Net.HttpStatusCode.OK:
							intErr = 100;
							System.IO.Stream dataStream = response.GetResponseStream();
							intErr = 110;
							Encoding encoding = System.Text.Encoding.UTF8;
							intErr = 120;
							System.IO.StreamReader reader = new System.IO.StreamReader(dataStream, encoding);
							intErr = 130;
							string responseFromServer = reader.ReadToEnd();
							intErr = 140;
							return responseFromServer;
						
						case System.Net.HttpStatusCode.Redirect:
						case System.Net.HttpStatusCode.MovedPermanently:
							intErr = 160;
							throw new Exception(string.Format("Unable to read response content.  URL has moved. StatusCode={0}.", response.StatusCode));
						
						case System.Net.HttpStatusCode.NotFound:
							intErr = 180;
							throw new Exception(string.Format("Unable to read response content. URL not found. StatusCode={0}.", response.StatusCode));
						
						default:
							intErr = 200;
							throw new Exception(string.Format("Unable to read response content. StatusCode={0}.", response.StatusCode));
					}
					
				}
				catch (System.Net.WebException wex)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(wex, intErr);
					System.Net.WebException WEx = wex;
					intErr = 220;
					throw new Exception("Unable to execute URL.", WEx);
				}
				finally
				{
					intErr = 240;
					if (!ReferenceEquals(response, null))
					{
						intErr = 250;
						response.Close();
						intErr = 260;
					}
					intErr = 270;
				}
				
			}
			catch (Exception e)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e, intErr);
				Exception ex = e;
				intErr = 290;
				throw new Exception("Unable to execute URL.", ex);
			}
			
		}
		
		/// <summary>
		/// Reports only whether some network interface is up, not whether an outside host can be
		/// reached.
		/// </summary>
		public static bool IsOutsideNetworkAvailable()
		{
			bool isNetworkAvailable = false;
			if (My.MyProject.Computer.Network.IsAvailable)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
	}
}
