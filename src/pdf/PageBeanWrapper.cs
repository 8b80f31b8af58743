/*
 * Snapshots a page as a plain bean. The constructor copies the page's size, number and rotation
 * and renders its text once through an output handler from the given factory; the object keeps no
 * reference to the page. Getters and setters expose the five values, and equals and hashCode
 * compare all of them consistently.
 */
using System.Runtime.CompilerServices;
using com.fenbebex.util.logging;
using ikvm.@internal;
using IKVM.Runtime;
using java.io;
using java.lang;

namespace com.fenbebex.pdf
{
	public abstract class PageBeanWrapper : Object
	{
		[SpecialName]
		protected internal static void Touch()
		{
		}

		public PageBeanWrapper(Page p, OutputHandlerFactory ohf)
		{
			this.pageWidth = p.getPageWidth();
			this.pageHeight = p.getPageHeight();
			this.pageNumber = p.getPageNumber();
			this.rotationTheta = p.getRotationTheta();
			// Text from the handler collects here; 256 is only the starting capacity, and the
			// buffer grows as needed.
			StringBuffer stringBuffer = new StringBuffer(256);
			try
			{
				p.pipe(ohf.forBuffer(stringBuffer));
			}
			catch (IOException caught)
			{
				IOException ex = ByteCodeHelper.MapException<IOException>(caught, ByteCodeHelper.MapFlags.NoRemapping);
				// A failed pipe is logged with the page number and document name. It is then
				// reported as an IllegalStateException with the same message, so construction
				// never yields an object without text.
				string message = "Could not pipe contents of page #" + Integer.toString(p.getPageNumber()) + " of " + String.valueOf(p.getPdfName());
				PageBeanWrapper.log.error(message, ex);
				throw new java.lang.IllegalStateException(message);
			}
			this.text = stringBuffer.toString();
		}

		/// <summary>
		/// Leaves every number at 0 and text null until the setters fill them in.
		/// </summary>
		[System.Obsolete]
		public PageBeanWrapper()
		{
		}

		public virtual int getPageWidth()
		{
			return this.pageWidth;
		}

		public virtual void setPageWidth(int i)
		{
			this.pageWidth = i;
		}

		public virtual int getPageHeight()
		{
			return this.pageHeight;
		}

		public virtual void setPageHeight(int i)
		{
			this.pageHeight = i;
		}

		public virtual int getPageNumber()
		{
			return this.pageNumber;
		}

		public virtual void setPageNumber(int i)
		{
			this.pageNumber = i;
		}

		public virtual int getRotationTheta()
		{
			return this.rotationTheta;
		}

		public virtual void setRotationTheta(int i)
		{
			this.rotationTheta = i;
		}

		public virtual string getText()
		{
			return this.text;
		}

		public virtual void setText(string str)
		{
			this.text = str;
		}

		public override int hashCode()
		{
			// Folds the fields in a fixed order with multiplier 31, and null text adds 0. With
			// every number 0 and text null, the result is 31^5 = 28629151.
			int num = 1;
			num = 31 * num + this.pageHeight;
			num = 31 * num + this.pageNumber;
			num = 31 * num + this.pageWidth;
			num = 31 * num + this.rotationTheta;
			num = 31 * num + ((this.text != null) ? String.instancehelper_hashCode(this.text) : 0);
			return num;
		}

		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires the exact same runtime type, so instances of two different subclasses never
			// compare equal even when their fields match.
			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			PageBeanWrapper pageBeanWrapper = (PageBeanWrapper)obj;
			if (this.pageHeight != pageBeanWrapper.pageHeight)
			{
				return false;
			}
			if (this.pageNumber != pageBeanWrapper.pageNumber)
			{
				return false;
			}
			if (this.pageWidth != pageBeanWrapper.pageWidth)
			{
				return false;
			}
			if (this.rotationTheta != pageBeanWrapper.rotationTheta)
			{
				return false;
			}
			if (this.text == null)
			{
				if (pageBeanWrapper.text != null)
				{
					return false;
				}
			}
			else if (!this.text.Equals(pageBeanWrapper.text))
			{
				return false;
			}
			return true;
		}

		static PageBeanWrapper()
		{
			PageBeanWrapper.log = LoggingRegistry.getLog(ClassLiteral<PageBeanWrapper>.Value);
			PageBeanWrapper.LOG_DEBUG = PageBeanWrapper.log.isDebugEnabled();
		}

		private static bool LOG_DEBUG;

		private static com.fenbebex.util.logging.Log log;

		private int pageHeight;

		private int pageNumber;

		private int pageWidth;

		private int rotationTheta;

		private string text;
	}
}
