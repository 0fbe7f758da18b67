using System;
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorsaRix.PdfProtectHelper
{
	public static class mPdfMerger
	{
		/// <summary>
		/// False when the file can't or mustn't be reprocessed: it can't be opened without a
		/// password (or at all), or it is already protected and password protected files are to
		/// be ignored. True otherwise.
		/// </summary>
		public static bool TryPasswordProtectedPdf(string strSourcePdf)
		{
			PdfReader objReader;
			try
			{
				objReader = new PdfReader(strSourcePdf);
			}
			catch (Exception ex)
			{
				return false;
			}
			bool blnProtected = objReader.IsEncrypted();
			objReader.Close();
			return !(blnProtected && mGlobal.objGlobalSettings.intIgnorePassword != 0);
		}

		/// <summary>
		/// Puts "folder\name.pdf.tmp" in the place of "folder\name.pdf" and returns that final
		/// path; returns "" and touches nothing when the temporary file does not exist.
		/// </summary>
		public static string RenameOutputTmpToPdf(string strOutputPdf)
		{
			if (!File.Exists(strOutputPdf))
			{
				return "";
			}
			string strFinalPdf = strOutputPdf.Substring(0, strOutputPdf.Length - mGlobal.CONST_TMP_EXTENSION.Length);
			mFileHandling.SafeFileDelete(strFinalPdf);
			mFileHandling.SafeFileRename(strOutputPdf, mFileHandling.fncGetFileName(strFinalPdf));
			return strFinalPdf;
		}

		/// <summary>
		/// When grayscale output is chosen, rewrites the file so that every page renders in gray:
		/// an overlay in the Saturation blend mode takes the colour out of all that lies beneath
		/// it. A stamper writes an unencrypted file, so the profile's passwords and the file's
		/// permissions are set again.
		/// </summary>
		public static void SetGrayscalePdf(string strPdfFile)
		{
			if (mGlobal.objGlobalSettings.intPDFGrayscale == 0)
			{
				return;
			}
			string strOpenPassword = mGlobal.PDFSecurity.blnOpenPassword ? mGlobal.PDFSecurity.strOpenPassword ?? "" : "";
			string strPermissionsPassword = mGlobal.PDFSecurity.blnPermissionsPassword ? mGlobal.PDFSecurity.strPermissionsPassword ?? "" : "";
			PdfReader objReader = new PdfReader(File.ReadAllBytes(strPdfFile), Encoding.UTF8.GetBytes(strOpenPassword));
			using (FileStream objOutput = new FileStream(strPdfFile, FileMode.Create))
			{
				PdfStamper objStamper = new PdfStamper(objReader, objOutput);
				if (objReader.IsEncrypted())
				{
					objStamper.SetEncryption(objReader.GetCryptoMode(), strOpenPassword, strPermissionsPassword, objReader.Permissions);
				}
				PdfGState objGray = new PdfGState();
				objGray.BlendMode = new PdfName("Saturation");
				for (int intPage = 1; intPage <= objReader.NumberOfPages; intPage++)
				{
					Rectangle objBox = objReader.GetPageSize(intPage);
					PdfContentByte objOver = objStamper.GetOverContent(intPage);
					objOver.SaveState();
					objOver.SetGState(objGray);
					objOver.SetColorFill(BaseColor.White);
					objOver.Rectangle(objBox.Left, objBox.Bottom, objBox.Width, objBox.Height);
					objOver.Fill();
					objOver.RestoreState();
				}
				objStamper.Close();
			}
			objReader.Close();
		}
	}
}
