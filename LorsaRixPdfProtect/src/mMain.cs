/*
 * Entry point and processing routines for a console-hosted Windows Forms tool that
 * password-protects a batch of PDF files. Main prepares the shared state in mGlobal (the file
 * dictionary and settings), checks the license, shows fMain modally, and then clears the statics
 * through subEnd. ToPDF is meant to run on a BackgroundWorker: it walks
 * mGlobal.PDFParameters.dicFiles, sends ProcessSecurityAction each file, and that calls
 * ApplyPassword with the security options held in mGlobal.PDFSecurity, which
 * InitializeWatermarkSecurity fills from a template. Every method catches its own exceptions,
 * reports them to mErrorHandling.subGlobalErrorHandler, and then returns null, false or 0 where it
 * has a return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using System.IO;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using LorsaRix.PdfProtectHelper;

namespace LorsaRix.PdfProtect
{
    public static class mMain
    {
        /// <summary>
        /// Static form and settings references shared across the application; subEnd resets them to
        /// null.
        /// </summary>
        public static fProgress frmProgress = null;
        public static fMain frmMain = null;
        /// <summary>
        /// Created when the type is first used, not in Main, and set to null by subEnd.
        /// </summary>
        public static cUISettings objUISettings = new cUISettings();
        public static string ProcessedPDFFiles = "";

        /// <summary>
        /// Releases the shared statics once the main form has closed. It must run only after
        /// nothing else will read mGlobal.objGlobalSettings or objUISettings, because both are null
        /// afterwards.
        /// </summary>
        public static void subEnd()
        {
            try
            {
                frmMain = null;
                frmProgress = null;
                mGlobal.objGlobalSettings = null;
                objUISettings = null;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "DocumentProcess.subEnd");
            }
        }

        [STAThread]
        public static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                // iTextSharp flag that lets PdfReader open files protected by an owner password
                // without supplying it, so that source PDFs can be read and re-secured.
                PdfReader.AllowOpenWithFullPermissions = true;

                // Initialize the file tracking dictionary
                mGlobal.PDFParameters.dicFiles = new Dictionary<string, mGlobal.cFileInfo>();

                // Initialize global settings.
                mGlobal.objGlobalSettings = new cSettings();

                //Read application settings.
                mGlobal.objGlobalSettings.ReadSettings();

                // An empty license XML in the stored settings marks the license item as false
                // before subGetLicense runs.
                if (mGlobal.objGlobalSettings.strLicenseXML == "")
                {
                    mLicense.subMarkItem(false);
                }

                mLicense.subGetLicense();

                frmMain = new fMain();
                // ShowDialog blocks until the form closes, so subEnd only runs after the user has
                // finished.
                frmMain.ShowDialog();
                frmMain = null;

                subEnd();
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "DocumentProcess.Main");
            }
        }

        /// <summary>
        /// Lists every file in the folder except strSourceFile, comparing full paths
        /// case-insensitively with LCase. intTotalAttachments gets the count of all files, the
        /// excluded one included. For example, a folder holding a.pdf and b.pdf with strSourceFile
        /// set to a.pdf gives {b.pdf} and a total of 2. When the folder is missing or holds nothing
        /// else, Split of the empty string returns a single-element array containing "".
        /// </summary>
        public static object GetAttachmentsInfo(string strAttachmentFolderPath, ref int intTotalAttachments, string strSourceFile = "")
        {
            try
            {
                string strAttachments = "";
                int intAttachmentFilesCount = 0;

                // Makes sure we can read the attachments folder
                if (My.MyProject.Computer.FileSystem.DirectoryExists(strAttachmentFolderPath))
                {
                    DirectoryInfo objAttachmentFolder = My.MyProject.Computer.FileSystem.GetDirectoryInfo(strAttachmentFolderPath);
                    if (objAttachmentFolder != null)
                    {
                        intAttachmentFilesCount = objAttachmentFolder.GetFiles().Count();
                        FileInfo[] Files = objAttachmentFolder.GetFiles();
                        foreach (FileInfo File in Files)
                        {
                            // Skipping the source file keeps it from being listed as its own
                            // attachment.
                            if (Strings.LCase(File.FullName) != Strings.LCase(strSourceFile))
                            {
                                // Builds a CRLF-joined list that Split later turns into an array,
                                // so no separator comes before the first name.
                                if (strAttachments == "")
                                {
                                    strAttachments = File.FullName;
                                }
                                else
                                {
                                    strAttachments = strAttachments + "\r\n" + File.FullName;
                                }
                            }
                        }
                    }
                }

                // The count is assigned only on success; when an exception is caught the ref
                // argument keeps its incoming value and the method returns null.
                intTotalAttachments = intAttachmentFilesCount;
                return Strings.Split(strAttachments, "\r\n");
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "DocumentProcess.GetAttachmentsInfo");
            }

            return null;
        }

        /// <summary>
        /// Returns the qualifying full paths as one CRLF-separated string, not an array. It leaves
        /// out the file named exactly ExtLst.txt and any name containing "Untitled Attachment". The
        /// total still counts every file in the folder.
        /// </summary>
        public static string GetAttachmentsInfoString(string strAttachmentFolderPath, ref int intTotalAttachments)
        {
            try
            {
                string strAttachments = "";
                int intAttachmentFilesCount = 0;

                // Makes sure we can read the attachments folder
                if (My.MyProject.Computer.FileSystem.DirectoryExists(strAttachmentFolderPath))
                {
                    DirectoryInfo objAttachmentFolder = My.MyProject.Computer.FileSystem.GetDirectoryInfo(strAttachmentFolderPath);
                    if (objAttachmentFolder != null)
                    {
                        intAttachmentFilesCount = objAttachmentFolder.GetFiles().Count();
                        FileInfo[] Files = objAttachmentFolder.GetFiles();
                        foreach (FileInfo File in Files)
                        {
                            if (File.Name != "ExtLst.txt")
                            {
                                // InStr is 1-based and returns 0 when the substring is absent, so
                                // only names without it are added.
                                if (Strings.InStr(File.Name, "Untitled Attachment") == 0)
                                {
                                    if (strAttachments == "")
                                    {
                                        strAttachments = File.FullName;
                                    }
                                    else
                                    {
                                        strAttachments = strAttachments + "\r\n" + File.FullName;
                                    }
                                }
                            }
                        }
                    }
                }
                intTotalAttachments = intAttachmentFilesCount;
                return strAttachments;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "DocumentProcess.GetAttachmentsInfoString");
            }
            return null;
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread and processes each entry of dicFiles in dictionary
        /// order. The label parameter is not used in this body. Cancellation is checked before each
        /// file, so the file being processed when a cancel is requested still finishes.
        /// </summary>
        public static void ToPDF(ref BackgroundWorker BackgroundWorker1, ref DoWorkEventArgs e, Label lbl)
        {
            try
            {
                string strOutputFilePath = "";
                string strProgressText = "";
                string strFileNameWithoutExtension = "";
                string strFinalPdfPath = "";

                string strSourceFilePath = "";

                int intFilesProcessed = 0;

                foreach (mGlobal.cFileInfo objFileItem in mGlobal.PDFParameters.dicFiles.Values)
                {
                    // A 1-based counter used both for the progress text and as the ReportProgress
                    // value, e.g. the second of five files reports 2 and the text "2 of 5 (name)".
                    intFilesProcessed = intFilesProcessed + 1;
                    strOutputFilePath = "";
                    strFinalPdfPath = "";

                    // Setting e.Cancel tells the worker's completion handler that the run was
                    // cancelled rather than completed.
                    if (BackgroundWorker1.CancellationPending == true)
                    {
                        e.Cancel = true;
                        break;
                    }

                    strSourceFilePath = objFileItem.SourceFile;
                    strOutputFilePath = objFileItem.OutputFile;

                    strFileNameWithoutExtension = mFileHandling.fncGetFileName(strSourceFilePath);
                    // The displayed name is decoded and shortened by mFileHandling helpers, while
                    // the raw name without extension travels in ControlWithText.
                    strProgressText = Conversions.ToString(intFilesProcessed) + " of " + Conversions.ToString(mGlobal.PDFParameters.dicFiles.Count) + " (" + mFileHandling.GetFileName30characters(mFileHandling.DecodeWindowFileName(strFileNameWithoutExtension)) + ")";
                    BackgroundWorker1.ReportProgress(intFilesProcessed, new mFileHandling.ControlWithText(strProgressText, mGlobal.PDFParameters.dicFiles.Count, false, strFileNameWithoutExtension));

                    if (ProcessSecurityAction(strSourceFilePath, strOutputFilePath, ref strFinalPdfPath))
                    {
                        // A file that was not protected leaves strFinalPdfPath empty, so grayscale
                        // conversion is skipped for it.
                        if ((strFinalPdfPath ?? "") != "")
                        {
                            mPdfMerger.SetGrayscalePdf(strFinalPdfPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "FileToPDFMain.ToPDF");
            }
        }

        /// <summary>
        /// Protects one file only when mPdfMerger.TryPasswordProtectedPdf accepts the source. If it
        /// does not, the method still returns true but leaves strFinalPdfPath unchanged, which is
        /// empty when called from ToPDF. When it does, the result of ApplyPassword is returned and
        /// the output is renamed through RenameOutputTmpToPdf, whose return becomes the final path.
        /// </summary>
        public static bool ProcessSecurityAction(string strSourcePdfFile, string strOutputPDFFile, ref string strFinalPdfPath)
        {
            try
            {
                bool blnProcessed = true;

                if (mPdfMerger.TryPasswordProtectedPdf(strSourcePdfFile))
                {
                    blnProcessed = ApplyPassword(strSourcePdfFile, strOutputPDFFile, mGlobal.PDFSecurity);

                    strFinalPdfPath = mPdfMerger.RenameOutputTmpToPdf(strOutputPDFFile);
                }

                return blnProcessed;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "FileToPDFMain.ProcessWatermarkAction");
            }

            return false;
        }

        /// <summary>
        /// Returns true only when an open password or a permissions password is enabled and
        /// non-empty; only then is SetSecurityPasswords called. For example, with only an open
        /// password of "x" set, the unlock password stays "" and the permissions come from the
        /// fixed value in GetChosenPermissions.
        /// </summary>
        public static bool ApplyPassword(string strSourcePDF, string strOutputPDF, mSecurityWatermark.sPDFSecurity PDFSecurity)
        {
            try
            {
                bool blnOwnerPassword = false;
                bool blnPermissionsPassword = false;
                bool blnUserPassword = false;

                PdfManipulation2 objPDFProtection = new PdfManipulation2();
                string strTemporaryFile = "";

                //Apply passwords first (If any)
                string strOpenPassword = "";
                string strUnlockPassword = "";

                blnUserPassword = true;

                if (PDFSecurity.blnOpenPassword == true)
                {
                    if (PDFSecurity.strOpenPassword != "")
                    {
                        strOpenPassword = PDFSecurity.strOpenPassword;
                        blnOwnerPassword = true;
                    }
                }

                if (PDFSecurity.blnPermissionsPassword == true)
                {
                    if (PDFSecurity.strPermissionsPassword != "")
                    {
                        blnOwnerPassword = true;
                        blnPermissionsPassword = true;
                        strUnlockPassword = PDFSecurity.strPermissionsPassword;
                    }
                }

                // blnUserPassword is set to true above, so this leaves blnOwnerPassword unchanged.
                blnOwnerPassword = blnOwnerPassword && blnUserPassword;

                bool returnValue = blnOwnerPassword;

                if (blnOwnerPassword == true)
                {
                    // The source path is used as the input file when no intermediate file has been
                    // set.
                    if (strTemporaryFile == "")
                    {
                        strTemporaryFile = strSourcePDF;
                    }

                    int intPdfPermissions = 0;
                    intPdfPermissions = GetChosenPermissions(blnPermissionsPassword, PDFSecurity);

                    // Apply passwords to file
                    objPDFProtection.SetSecurityPasswords(strTemporaryFile, strOutputPDF, strOpenPassword, strUnlockPassword, intPdfPermissions);
                }

                // We are finished with these
                objPDFProtection = null;

                return returnValue;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "FileToPDFMerger.ApplyWatermarkOrPassword");
            }

            return false;
        }

        /// <summary>
        /// With a permissions password, the permission bits are ORed together from the chosen
        /// options. For example, printing plus copy gives ALLOW_PRINTING | ALLOW_DEGRADED_PRINTING
        /// | ALLOW_COPY. Without one, a fixed value is returned. If nothing is allowed the result
        /// is 0.
        /// </summary>
        private static int GetChosenPermissions(bool blnPermissionsPassword, mSecurityWatermark.sPDFSecurity PDFSecurity)
        {
            try
            {
                int intPermissions = 0;

                if (blnPermissionsPassword == true)
                {
                    // Plain assignment is harmless here because this is the first flag applied to
                    // the zeroed value.
                    if (PDFSecurity.blnAllowPrinting)
                        intPermissions = iTextSharp.text.pdf.PdfWriter.ALLOW_PRINTING | iTextSharp.text.pdf.PdfWriter.ALLOW_DEGRADED_PRINTING;

                    if (PDFSecurity.blnAllowChanges)
                        intPermissions = intPermissions | iTextSharp.text.pdf.PdfWriter.ALLOW_MODIFY_CONTENTS;

                    if (PDFSecurity.blnAllowCopy)
                        intPermissions = intPermissions | iTextSharp.text.pdf.PdfWriter.ALLOW_COPY;

                    if (PDFSecurity.blnAllowAnnotation)
                        intPermissions = intPermissions | iTextSharp.text.pdf.PdfWriter.ALLOW_MODIFY_ANNOTATIONS;

                    if (PDFSecurity.blnAllowAssembly)
                        intPermissions = intPermissions | iTextSharp.text.pdf.PdfWriter.ALLOW_ASSEMBLY;

                    if (PDFSecurity.blnAllowFormFilling)
                        intPermissions = intPermissions | iTextSharp.text.pdf.PdfWriter.ALLOW_FILL_IN;

                    if (PDFSecurity.blnAllowAccessibility)
                        intPermissions = intPermissions | iTextSharp.text.pdf.PdfWriter.ALLOW_SCREENREADERS;
                }
                else
                {
                    intPermissions = 3900;
                }

                return intPermissions;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "FileToPDFMerger.GetChosenPermissions");
            }

            return 0;
        }

        public static void OpenHelpPDFFile()
        {
            try
            {
                // The manual is looked up as PdfProtectManual.pdf in the application folder. If it
                // is missing, nothing happens and no error is shown.
                string strFilePath = mFileHandling.fncClearEndSlash(mFileHandling.GetAppFolderPath()) + "\\PdfProtectManual.pdf";
                if (My.MyProject.Computer.FileSystem.FileExists(strFilePath))
                {
                    mFileHandling.ExecuteShell(strFilePath);
                }
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "Toolbar.cmdHelpTopics.Click");
            }
        }

        /// <summary>
        /// Loads mGlobal.PDFSecurity from the default security template, or a default sPDFSecurity
        /// when no template name is set. A name that is only whitespace counts as none because of
        /// Trim. A name such as Default resolves to the file Default.sprofile in the templates
        /// folder. On an exception, mGlobal.PDFSecurity keeps its earlier value.
        /// </summary>
        public static void InitializeWatermarkSecurity()
        {
            try
            {
                string strTemplateFile = "";

                if (Strings.Trim(mGlobal.objGlobalSettings.DefaultTemplateSecurity1) != "")
                {
                    strTemplateFile = mFileHandling.fncClearEndSlash(mSecurityWatermark.GetTemplatesFolder()) + "\\" + mGlobal.objGlobalSettings.DefaultTemplateSecurity1 + ".sprofile";
                    mGlobal.PDFSecurity = mTemplatesSecurity.LoadTemplateSecurity(strTemplateFile);
                }
                else
                {
                    mGlobal.PDFSecurity = new mSecurityWatermark.sPDFSecurity();
                }
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, ex.HResult, 0, "DocumentProcess.InitializeWatermarkSecurity");
            }
        }
    }
}
