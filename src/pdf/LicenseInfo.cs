namespace com.fenbebex.pdf
{
	/// <summary>
	/// What is known about the licence in force. No licence file can be verified by this build,
	/// so every instance answers "not licensed": not valid, restricted, no licensee, no expiry.
	/// </summary>
	public sealed class LicenseInfo : java.lang.Object
	{
		private readonly string product;

		private readonly int majorVersion;

		private readonly string licenseType;

		private LicenseInfo(string product, int majorVersion, string licenseType)
		{
			this.product = product;
			this.majorVersion = majorVersion;
			this.licenseType = licenseType;
		}

		/// <summary>
		/// The default when no licence file has been accepted.
		/// </summary>
		public static LicenseInfo a()
		{
			return new LicenseInfo(PDFConstants.PRODUCT_NAME, 0, "unlicensed");
		}

		/// <summary>
		/// Reads a licence file to its end. Its content cannot be verified, so the result is
		/// unlicensed; it names this product and version, so it is reported as an invalid file
		/// rather than as one for another product.
		/// </summary>
		public static LicenseInfo a(java.io.InputStream input)
		{
			byte[] buffer = new byte[1024];
			while (input.read(buffer, 0, buffer.Length) != -1)
			{
			}
			return new LicenseInfo(PDFConstants.PRODUCT_NAME, BuildInfo.getMajorBuildNumber(), "unverified");
		}

		/// <summary>
		/// The string munger of restricted runs; it is not reached, and leaves the text as is.
		/// </summary>
		public static string a(string text)
		{
			return text;
		}

		public string p()
		{
			return this.product;
		}

		public int o()
		{
			return this.majorVersion;
		}

		public bool x()
		{
			return false;
		}

		public bool iv()
		{
			return false;
		}

		public bool e()
		{
			return true;
		}

		public string n()
		{
			return null;
		}

		public string t()
		{
			return this.licenseType;
		}

		public java.util.Date ed()
		{
			return null;
		}
	}
}
