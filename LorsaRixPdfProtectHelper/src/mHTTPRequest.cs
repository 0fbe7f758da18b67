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
			System.Net.HttpWebRequest request = null;
			System.Net.HttpWebResponse response = null;
			// This sets the protocols for the whole process, not just for this request.
			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
			
			try
			{
				request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(fullUrl);
				request.AllowAutoRedirect = bAllowAutoRedirect;
				request.Timeout = iTimeout;
				
				try
				{
					response = (System.Net.HttpWebResponse)request.GetResponse();
					
					switch (response.StatusCode)
					{
						case System.Net.HttpStatusCode.OK:
							System.IO.Stream dataStream = response.GetResponseStream();
							Encoding encoding = System.Text.Encoding.UTF8;
							System.IO.StreamReader reader = new System.IO.StreamReader(dataStream, encoding);
							string responseFromServer = reader.ReadToEnd();
							return responseFromServer;
						
						case System.Net.HttpStatusCode.Redirect:
						case System.Net.HttpStatusCode.MovedPermanently:
							throw new Exception(string.Format("Unable to read response content.  URL has moved. StatusCode={0}.", response.StatusCode));
						
						case System.Net.HttpStatusCode.NotFound:
							throw new Exception(string.Format("Unable to read response content. URL not found. StatusCode={0}.", response.StatusCode));
						
						default:
							throw new Exception(string.Format("Unable to read response content. StatusCode={0}.", response.StatusCode));
					}
					
				}
				catch (System.Net.WebException wex)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(wex);
					throw new Exception("Unable to execute URL.", wex);
				}
				finally
				{
					if (!ReferenceEquals(response, null))
					{
						response.Close();
					}
				}
				
			}
			catch (Exception e)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
				throw new Exception("Unable to execute URL.", e);
			}
			
		}
		
		/// <summary>
		/// Reports only whether some network interface is up, not whether an outside host can be
		/// reached.
		/// </summary>
		public static bool IsOutsideNetworkAvailable()
		{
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
