using System.IO;
using System.Xml.Serialization;

namespace LorsaRix.PdfProtectHelper
{
	/// <summary>
	/// Reads and writes security profiles, one XML file a profile.
	/// </summary>
	public static class mTemplatesSecurity
	{
		private static readonly XmlSerializer objSerializer = new XmlSerializer(typeof(mSecurityWatermark.sPDFSecurity));

		/// <summary>
		/// A profile file that does not exist yet gives a profile with everything off.
		/// </summary>
		public static mSecurityWatermark.sPDFSecurity LoadTemplateSecurity(string strTemplateFile)
		{
			if (!File.Exists(strTemplateFile))
			{
				return new mSecurityWatermark.sPDFSecurity();
			}
			using (FileStream objStream = File.OpenRead(strTemplateFile))
			{
				return (mSecurityWatermark.sPDFSecurity)objSerializer.Deserialize(objStream);
			}
		}

		public static void SaveTemplateSecurity(string strTemplateFile, mSecurityWatermark.sPDFSecurity PDFSecurity)
		{
			using (FileStream objStream = File.Create(strTemplateFile))
			{
				objSerializer.Serialize(objStream, PDFSecurity);
			}
		}
	}
}
