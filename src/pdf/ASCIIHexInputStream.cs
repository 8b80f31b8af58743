/*
 * Decodes a PDF ASCIIHex-encoded byte stream: each read() takes two hex digits from the wrapped
 * stream, skipping whitespace, and returns the byte they form, with '>' marking end of data.
 * ReadNonWhitespace fills the highDigit and lowDigit fields one character at a time, and HexValue
 * turns each digit into 0–15. Bad input makes read() return -1 rather than throw. Bulk reads go
 * through a shared helper, and the static decode converts one pair of characters without any
 * stream.
 */
namespace com.fenbebex.pdf
{
	[global::IKVM.Attributes.SourceFileAttribute("SourceFile")]
	public class ASCIIHexInputStream : java.io.FilterInputStream
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static com.fenbebex.util.logging.Log log;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static bool debugEnabled;
		
		/// <summary>
		/// Last character taken from the wrapped stream by ReadNonWhitespace, or -1 once that
		/// stream is exhausted.
		/// </summary>
		private int current;
		
		/// <summary>
		/// Character codes of the current digit pair; these fields are used only within read().
		/// </summary>
		private int highDigit;
		
		private int lowDigit;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ASCIIHexInputStream()
		{
			// The debug flag is sampled once here, so a logging level changed later does not
			// affect whether decode failures are logged.
			log = com.fenbebex.util.logging.LoggingRegistry.getLog(global::ikvm.@internal.ClassLiteral<ASCIIHexInputStream>.Value);
			debugEnabled = log.isDebugEnabled();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(global::java.io.IOException))]
		[global::IKVM.Attributes.LineNumberTableAttribute(159, 178, 115, 151)]
		private int ReadNonWhitespace()
		{
			// Skips whitespace as Character.isWhitespace defines it and stops on the first other
			// character or on -1. The -1 test comes first, so end of input is never cast to a
			// character and tested.
			do
			{
				current = @in.read();
			}			while (current != - 1 && global::java.lang.Character.isWhitespace((char) current));
			return current;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.LineNumberTableAttribute(159, 124, 132, 127, 160, 136, 98, 98, 98, 98, 98, 98, 98, 98, 98, 195, 163, 163, 
			163, 163, 163, 163)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(global::java.lang.NumberFormatException))]
		private static int HexValue(byte value)
		{
			// The cast through sbyte turns bytes 128–255 into negative codes, which fall to the
			// default case. The case labels are the ASCII codes of 0–9, A–F and a–f, so upper and
			// lower case digits give the same value.
			int code = (sbyte) value;
			switch (code)
			{
				
				case 48: 
					return 0;
				
				case 49: 
					return 1;
				
				case 50: 
					return 2;
				
				case 51: 
					return 3;
				
				case 52: 
					return 4;
				
				case 53: 
					return 5;
				
				case 54: 
					return 6;
				
				case 55: 
					return 7;
				
				case 56: 
					return 8;
				
				case 57: 
					return 9;
				
				case 65: 
				case 97: 
					return 10;
				
				case 66: 
				case 98: 
					return 11;
				
				case 67: 
				case 99: 
					return 12;
				
				case 68: 
				case 100: 
					return 13;
				
				case 69: 
				case 101: 
					return 14;
				
				case 70: 
				case 102: 
					return 15;
				
				default: 
					throw new global::java.lang.NumberFormatException("Illegal hex byte: " + code + '(' + code + ')');
				
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(159, 173, 103)]
		public ASCIIHexInputStream(java.io.InputStream @is) : base(@is)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(159, 185, 108, 140, 108, 209, 127, 25, 97, 119)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(global::java.io.IOException))]
		public sealed override int read()
		{
			// Leading whitespace is skipped; '>' (code 62), the ASCIIHex end-of-data marker, ends
			// the stream before any low digit is read.
			highDigit = ReadNonWhitespace();
			if (highDigit == 62)
			{
				return - 1;
			}
			lowDigit = ReadNonWhitespace();
			// A missing second digit, at end of input or before '>', is read as '0' (code 48), so
			// a trailing "7" decodes as 0x70, which is 112.
			if (lowDigit == - 1 || lowDigit == 62)
			{
				lowDigit = 48;
			}
			// At end of input highDigit is -1, and its (byte) cast is 255, which HexValue rejects.
			// The end of the wrapped stream therefore also comes out as -1, through the catch
			// below.
			try
			{
				// In C# the & operator binds looser than +, so the mask applies to the whole sum;
				// for "4F" this gives 4*16+15 = 79.
				return HexValue((byte) highDigit) * 16 + HexValue((byte) lowDigit) & 255;
			}
			catch (global::java.lang.NumberFormatException caught)
			{
				global::java.lang.NumberFormatException error = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.NumberFormatException>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.NoRemapping);
				// A non-hex character is not rethrown: it is logged at debug level when enabled,
				// and the call returns -1, which callers see as end of stream.
				if (debugEnabled)
				{
					log.debug( "Could not read hex content: ",  error);
				}
			}
			return - 1;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(global::java.io.IOException))]
		[global::IKVM.Attributes.LineNumberTableAttribute(59)]
		public sealed override int read(byte[] barr, int i1, int i2)
		{
			// FilterInputStream's own bulk read would copy raw bytes from the wrapped stream; this
			// override instead passes this decoding stream itself to the helper.
			return com.fenbebex.io.CommonOps.readIntoBuffer(this, barr, i1, i2);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.LineNumberTableAttribute(63)]
		public static char decode(char ch1, char ch2)
		{
			// Unlike read(), this lets invalid digits escape as NumberFormatException;
			// decode('a','0') returns (char)160.
			return (char) (HexValue((byte) ch1) * 16 + HexValue((byte) ch2));
		}
	}
}
