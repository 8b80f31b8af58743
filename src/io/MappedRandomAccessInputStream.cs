/*
 * Random-access input stream over a file mapped read-only into memory. The constructor opens a
 * FileInputStream, takes its channel, maps the whole file and passes the mapping to the
 * byte-buffer base class. Closing first drops the base buffer reference and then closes the
 * channel and the file stream. The finalizer calls close and logs, without rethrowing, any
 * exception that occurs.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenbebex.io;
using com.fenbebex.util.logging;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com
{
	namespace fenbebex
	{
		namespace io
		{
			[SourceFile("SourceFile")]
			public class MappedRandomAccessInputStream : global::com.fenbebex.io.RandomAccessByteBufferInputStream
			{
				/// <summary>
				/// Class-wide logger obtained in the static constructor; it is used only to report
				/// failures to close from the finalizer.
				/// </summary>
				[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
				private static readonly global::com.fenbebex.util.logging.Log log;

				[Modifiers(Modifiers.Private | Modifiers.Final)]
				private readonly global::java.nio.channels.FileChannel channel;

				[Modifiers(Modifiers.Private | Modifiers.Final)]
				private readonly global::java.io.FileInputStream fileStream;

				[MethodImpl(MethodImplOptions.NoInlining)]
				[SpecialName]
				public static void TriggerStaticInit()
				{
				}

				/// <summary>
				/// Calls the base close first, which releases the mapped buffer reference, and then
				/// closes the channel and the stream that were opened in the constructor.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[LineNumberTable(new byte[]
				{
					159,
					174,
					102,
					115,
					115
				})]
				public override void close()
				{
					base.close();
					if (this.channel != null)
					{
						channel.close();
					}
					if (this.fileStream != null)
					{
						fileStream.close();
					}
				}

				/// <summary>
				/// Opens the file, maps all of it read-only and hands the mapping to init; any
				/// failure to open or map the file is thrown to the caller.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					165,
					104,
					124,
					158
				})]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public MappedRandomAccessInputStream(global::java.io.File file)
					: base()
				{
					global::java.io.FileInputStream fileInputStream = new global::java.io.FileInputStream(file);
					this.fileStream = fileInputStream;
					this.channel = fileInputStream.getChannel();
					// The map length comes from file.length() when the stream is built;
					// FileChannel.map rejects sizes above Integer.MAX_VALUE, so very large files
					// fail at this point.
					this.init(this.channel.map(global::java.nio.channels.FileChannel.MapMode.READ_ONLY, 0L, file.length()));
				}

				/// <summary>
				/// Runs close when the object is finalized; exceptions are caught and logged
				/// together with the channel, so finalization itself does not throw.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					181,
					189,
					2,
					97,
					159,
					21
				})]
				public override void finalize()
				{
					try
					{
						this.close();
					}
					catch (global::java.lang.Exception ex)
					{
						global::com.fenbebex.io.MappedRandomAccessInputStream.log.warn(new global::java.lang.StringBuilder().append("Could not close FileChannel [").append(channel).append("]").toString(), ex);
					}
				}

				[LineNumberTable(17)]
				static MappedRandomAccessInputStream()
				{
					global::com.fenbebex.io.MappedRandomAccessInputStream.log = global::com.fenbebex.util.logging.LoggingRegistry.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::com.fenbebex.io.MappedRandomAccessInputStream).TypeHandle));
				}
			}
		}
	}
}
