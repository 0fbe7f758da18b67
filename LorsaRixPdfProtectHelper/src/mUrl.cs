namespace LorsaRix.PdfProtectHelper
{
	/// <summary>
	/// The product's pages on the vendor's site, opened in the user's browser.
	/// </summary>
	public static class mUrl
	{
		public const string SITE_URL = "http://vendor.example/";

		public static void ProductUrl()
		{
			mFileHandling.ExecuteShell(SITE_URL + "pdf-protect/");
		}

		public static void KnowledgeBaseUrl()
		{
			mFileHandling.ExecuteShell(SITE_URL + "pdf-protect/faq/");
		}
	}
}
