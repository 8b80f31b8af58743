using IKVM.Attributes;
using java.io;
using java.lang;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// Where an OutputTarget's characters go. The target is fixed when the sink is made and is
	/// handed back unchanged by GetTarget.
	/// </summary>
	[SourceFile("SourceFile")]
	internal abstract class TextSinkBase : Object
	{
		/// <exception cref="java.io.IOException"></exception>
		[Throws(new string[] { "java.io.IOException" })]
		public abstract void WriteChars(char[] chars, int offset, int length);

		/// <exception cref="java.io.IOException"></exception>
		[Throws(new string[] { "java.io.IOException" })]
		public abstract void WriteChar(char ch);

		/// <exception cref="java.io.IOException"></exception>
		[Throws(new string[] { "java.io.IOException" })]
		public abstract void WriteString(string str);

		/// <exception cref="java.io.IOException"></exception>
		[Throws(new string[] { "java.io.IOException" })]
		public abstract void WriteCharSequence(CharSequence cs);

		public abstract object GetTarget();
	}

	/// <summary>
	/// Appends to an Appendable such as a StringBuilder or StringBuffer.
	/// </summary>
	[SourceFile("SourceFile")]
	internal sealed class AppendableSink : TextSinkBase
	{
		private readonly Appendable appendable;

		public AppendableSink(Appendable appendable)
		{
			this.appendable = appendable;
		}

		public override void WriteChars(char[] chars, int offset, int length)
		{
			this.appendable.append(CharSequence.Cast(new string(chars, offset, length)));
		}

		public override void WriteChar(char ch)
		{
			this.appendable.append(ch);
		}

		public override void WriteString(string str)
		{
			this.appendable.append(CharSequence.Cast(str));
		}

		public override void WriteCharSequence(CharSequence cs)
		{
			this.appendable.append(cs);
		}

		public override object GetTarget()
		{
			return this.appendable;
		}
	}

	/// <summary>
	/// Writes to a Writer. The Writer is never flushed or closed here; that is left to its owner.
	/// </summary>
	[SourceFile("SourceFile")]
	internal sealed class WriterSink : TextSinkBase
	{
		private readonly Writer writer;

		public WriterSink(Writer writer)
		{
			this.writer = writer;
		}

		public override void WriteChars(char[] chars, int offset, int length)
		{
			this.writer.write(chars, offset, length);
		}

		public override void WriteChar(char ch)
		{
			this.writer.write(ch);
		}

		public override void WriteString(string str)
		{
			this.writer.write(str);
		}

		public override void WriteCharSequence(CharSequence cs)
		{
			this.writer.append(cs);
		}

		public override object GetTarget()
		{
			return this.writer;
		}
	}
}
