using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using LorsaRix;
using LorsaRix.PdfProtectHelper;
namespace LorsaRix.PdfProtectHelper
{
	public static partial class mFileHandling
	{
		
		
		public static string ComputerName()
		{
			return System.Net.Dns.GetHostName();
		}
		
		public static string ComputerUserName()
		{
			return System.Environment.UserName;
		}
		
		/// <summary>
		/// The part after the last separator; paths may hold either "\\" or "/".
		/// </summary>
		public static string fncGetFileName(string strPath)
		{
			return strPath.Substring(strPath.LastIndexOfAny(PATH_SEPARATORS) + 1);
		}
		
		/// <summary>
		/// The part before the last separator, or an empty string for a bare file name.
		/// </summary>
		public static string fncGetFolderPath(string strPath)
		{
			int intSeparator = strPath.LastIndexOfAny(PATH_SEPARATORS);
			return intSeparator < 0 ? "" : strPath.Substring(0, Math.Max(intSeparator, 1));
		}
		
		public static string GetFileNameWithoutExtension(string strPath)
		{
			string strFileName = fncGetFileName(strPath);
			int intDot = strFileName.LastIndexOf('.');
			return intDot <= 0 ? strFileName : strFileName.Substring(0, intDot);
		}
		
		/// <summary>
		/// The extension with its dot, such as ".pdf", or an empty string when there is none.
		/// </summary>
		public static string GetExtensionNameFromFileName(string strPath)
		{
			string strFileName = fncGetFileName(strPath);
			int intDot = strFileName.LastIndexOf('.');
			return intDot <= 0 ? "" : strFileName.Substring(intDot);
		}
		
		public static string GetExtensionNameWithoutDotFromFileName(string strPath)
		{
			return GetExtensionNameFromFileName(strPath).TrimStart('.');
		}
		
		public static bool IsPdfFile(string strPath)
		{
			return string.Equals(GetExtensionNameFromFileName(strPath), mGlobal.CONST_PDF_EXTENSION, StringComparison.OrdinalIgnoreCase);
		}
		
		public static string fncClearEndSlash(string strPath)
		{
			return strPath.TrimEnd(PATH_SEPARATORS);
		}
		
		/// <summary>
		/// Names longer than 30 characters are cut to 27 and end in "...".
		/// </summary>
		public static string GetFileName30characters(string strFileName)
		{
			return Strings.Len(strFileName) > 30 ? Strings.Left(strFileName, 27) + "..." : strFileName;
		}
		
		/// <summary>
		/// Turns the %XX escapes that stand for characters a Windows file name cannot hold back
		/// into those characters for display.
		/// </summary>
		public static string DecodeWindowFileName(string strFileName)
		{
			return Uri.UnescapeDataString(strFileName);
		}
		
		public static string GetAppFolderPath()
		{
			return AppDomain.CurrentDomain.BaseDirectory;
		}
		
		/// <summary>
		/// Opens a file or an address with the user's default program; on Unix through xdg-open.
		/// </summary>
		public static void ExecuteShell(string strPath)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				System.Diagnostics.Process.Start("xdg-open", "\"" + strPath + "\"");
			}
			else
			{
				System.Diagnostics.Process.Start(strPath);
			}
		}
		
		private static readonly char[] PATH_SEPARATORS = new char[] { '\\', '/' };
		
		public static string TrimServerDisplayName(string strURL)
		{
			string strComputerURL = Strings.LCase(strURL);
			strComputerURL = Strings.Replace(strComputerURL, "http://", "", 1, -1, CompareMethod.Binary);
			strComputerURL = Strings.Replace(strComputerURL, "https://", "", 1, -1, CompareMethod.Binary);
			return fncClearEndSlash(strComputerURL);
		}
		
		/// <summary>
		/// Counts non-overlapping matches from left to right, so "aaaa" with "aa" gives 2, not 3.
		/// An empty text or an empty search string returns 0.
		/// </summary>
		public static int StringCountOccurrences(string strText, string strFind, CompareMethod lngCompare = CompareMethod.Binary)
		{
			int functionReturnValue = 0;
			if (Strings.Len(strText) != 0 && Strings.Len(strFind) != 0)
			{
				int lngInstrPosition = 1;
				int lngOcc = 0;
				do
				{
					// InStr is 1-based and returns 0 when nothing more is found, which ends the
					// loop.
					lngInstrPosition = Strings.InStr(lngInstrPosition, strText, strFind, lngCompare);
					if (lngInstrPosition > 0)
					{
						lngOcc = lngOcc + 1;
						// Skipping past the whole match is what keeps the matches from
						// overlapping.
						lngInstrPosition = lngInstrPosition + Strings.Len(strFind);
					}
				} while (lngInstrPosition != 0);
				functionReturnValue = lngOcc;
			}
			else
			{
				functionReturnValue = 0;
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// Makes up to 5 delete attempts and waits 1 second after each failure except the last, so
		/// the worst case is about 4 seconds. Errors are swallowed. The result is whether the file
		/// still exists, so true means the delete failed, and a file that is already missing
		/// returns false at once.
		/// </summary>
		public static bool SafeFileDelete(string FileName)
		{
			if (My.MyProject.Computer.FileSystem.FileExists(FileName))
			{
				int Count = 1;
				do
				{
					try
					{
						My.MyProject.Computer.FileSystem.DeleteFile(FileName);
						break;
					}
					catch (Exception ex)
					{
						Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
						if (Count != 5)
						{
							System.Threading.Thread.Sleep(1000);
						}
						Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
					}
					
					Count = Count + 1;
				} while (Count <= 5);
			}
			return My.MyProject.Computer.FileSystem.FileExists(FileName);
		}
		
		/// <summary>
		/// Uses a case-sensitive compare, so a source equal to the destination skips the copy. The
		/// copy overwrites any existing destination and is tried up to 5 times, 1 second apart. The
		/// result is true whenever the destination exists afterwards, including a file that was
		/// already there.
		/// </summary>
		public static bool SafeFileCopy(string SourceFileName, string destinationFileName)
		{
			if (Operators.CompareString(SourceFileName, destinationFileName, false) != 0)
			{
				if (My.MyProject.Computer.FileSystem.FileExists(SourceFileName))
				{
					int Count = 1;
					do
					{
						try
						{
							My.MyProject.Computer.FileSystem.CopyFile(SourceFileName, destinationFileName, true);
							break;
						}
						catch (Exception ex)
						{
							Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
							if (Count != 5)
							{
								System.Threading.Thread.Sleep(1000);
							}
							Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
						}
						
						Count = Count + 1;
					} while (Count <= 5);
				}
			}
			return My.MyProject.Computer.FileSystem.FileExists(destinationFileName);
		}
		
		/// <summary>
		/// Up to 5 attempts, 1 second apart. My.Computer.FileSystem.RenameFile expects a bare file
		/// name, not a path, as its second argument. The result is whether the old name still
		/// exists, so false means the rename succeeded or the names were equal.
		/// </summary>
		public static bool SafeFileRename(string FileName, string strFinalPDFName)
		{
			if (Operators.CompareString(FileName, strFinalPDFName, false) != 0)
			{
				if (My.MyProject.Computer.FileSystem.FileExists(FileName))
				{
					int Count = 1;
					do
					{
						try
						{
							My.MyProject.Computer.FileSystem.RenameFile(FileName, strFinalPDFName);
							break;
						}
						catch (Exception ex)
						{
							Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
							if (Count != 5)
							{
								System.Threading.Thread.Sleep(1000);
							}
							Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
						}
						
						Count = Count + 1;
					} while (Count <= 5);
				}
			}
			return My.MyProject.Computer.FileSystem.FileExists(FileName);
		}
		
		/// <summary>
		/// Opens the file for read and write with no sharing. Any failure, including denied access,
		/// is reported as in use. A missing file reports false.
		/// </summary>
		public static bool IsFileInUse(string sFile)
		{
			try
			{
				if (My.MyProject.Computer.FileSystem.FileExists(sFile))
				{
					// The stream is opened only to test the lock and is closed again at once.
					using (FileStream fs = new FileStream(sFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
					{
					}
				}
			}
			catch (Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Uses 1024-based units with two decimals and the current culture's number format. For
		/// example, 1536 gives "1.50 KB" and 1048576 gives "1.00 MB". Values under 1024 also get
		/// two decimals, so 5 gives "5.00 bytes". Any exception yields an empty string.
		/// </summary>
		public static string GetFileSizeFromBytes(ulong BytesCaller)
		{
			try
			{
				const double GB = 1024 * 1024 * 1024;
				const double KB = 1024;
				const double MB = KB * KB;
				const double TB = GB * KB;
				string strResult = "";
				if (BytesCaller >= TB)
				{
					double TBCaller = BytesCaller / TB;
					strResult = Strings.FormatNumber(TBCaller, 2) + " TB";
				}
				else if (BytesCaller >= GB && BytesCaller <= TB - 1)
				{
					double GBCaller = BytesCaller / GB;
					strResult = Strings.FormatNumber(GBCaller, 2) + " GB";
				}
				else if (BytesCaller >= MB && BytesCaller <= GB - 1)
				{
					double MBCaller = BytesCaller / MB;
					strResult = Strings.FormatNumber(MBCaller, 2) + " MB";
				}
				else if (BytesCaller >= KB && BytesCaller <= MB - 1)
				{
					double KBCaller = BytesCaller / KB;
					strResult = Strings.FormatNumber(KBCaller, 2) + " KB";
				}
				else if (BytesCaller >= 0 && BytesCaller <= KB - 1)
				{
					double BytesCallerCaller = Convert.ToDouble(BytesCaller);
					strResult = Strings.FormatNumber(BytesCallerCaller, 2) + " bytes";
				}
				else
				{
					strResult = "";
				}
				return strResult;
			}
			catch (Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				return "";
			}
			
		}
		
		/// <summary>
		/// Carries a progress caption, its maximum, an inner-progress flag and the file name as one
		/// value.
		/// </summary>
		public struct ControlWithText
		{
			public string Text;
			public int Maximum;
			public bool blnInnerProgress;
			public string FileName;
			
			public ControlWithText(string text, int max, bool blnInnerProgress, string strFileName)
			{
				Text = text;
				Maximum = max;
				this.blnInnerProgress = blnInnerProgress;
				FileName = strFileName;
			}
		}
		
	}
}
