using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using LorsaRix;
using LorsaRix.PdfProtectHelper;
namespace LorsaRix.PdfProtectHelper
{
	public static class mFunctions
	{
		
		
		/// <summary>
		/// Randomize reseeds from the system timer on every call, so calls made in quick succession
		/// can repeat. Rnd is in [0,1) and Int floors the result, so the upper bound is exclusive:
		/// (1, 7) yields 1 to 6. The result comes back boxed as an object.
		/// </summary>
		public static object GetRandom(int Lowerbound, int Upperbound)
		{
			// Ensure value is randomized
			Microsoft.VisualBasic.VBMath.Randomize();
			return Microsoft.VisualBasic.Conversion.Int((Upperbound - Lowerbound) * Microsoft.VisualBasic.VBMath.Rnd() + Lowerbound);
		}
		
		/// <summary>
		/// VB's null-to-default: a null or DBNull value becomes the empty value of the given type
		/// ("" for text, False for Boolean, the zero date for Date, 0 for numbers); any other
		/// value comes back as it is.
		/// </summary>
		public static object fNZ(object varValue, VariantType vtType)
		{
			if (varValue != null && !Convert.IsDBNull(varValue))
			{
				return varValue;
			}
			switch (vtType)
			{
				case VariantType.String:
				case VariantType.Char:
					return "";
				case VariantType.Boolean:
					return false;
				case VariantType.Date:
					return new DateTime();
				default:
					return 0;
			}
		}
		
		public static long fileVersionLong()
		{
			return Microsoft.VisualBasic.CompilerServices.Conversions.ToLong(Strings.Replace(fncAppVersion(), ".", "", 1, -1, CompareMethod.Binary));
		}
		
		public static string fncAppVersion()
		{
			string functionReturnValue = My.MyProject.Application.Info.Version.ToString();
			// Keeps callers from ever receiving null.
			if (ReferenceEquals(functionReturnValue, null))
			{
				functionReturnValue = "";
			}
			return functionReturnValue;
		}


        public static string fileVersion()
        {
            return "Version " + My.MyProject.Application.Info.Version.ToString();
        }

    }
}
