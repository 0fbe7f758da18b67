using System.IO;
using iTextSharp.text.pdf;

namespace LorsaRix.PdfProtectHelper
{
	public class PdfManipulation2
	{
		/// <summary>
		/// Writes strOutputPdf as strSourcePdf encrypted with the two passwords and the iTextSharp
		/// permission mask, in 128-bit AES. An empty permissions password lets iTextSharp choose a random one.
		/// </summary>
		public void SetSecurityPasswords(string strSourcePdf, string strOutputPdf, string strOpenPassword, string strPermissionsPassword, int intPermissions)
		{
			PdfReader objReader = new PdfReader(strSourcePdf);
			try
			{
				using (FileStream objOutput = new FileStream(strOutputPdf, FileMode.Create))
				{
					PdfEncryptor.Encrypt(objReader, objOutput, PdfWriter.ENCRYPTION_AES_128, strOpenPassword, strPermissionsPassword, intPermissions);
				}
			}
			finally
			{
				objReader.Close();
			}
		}
	}
}
