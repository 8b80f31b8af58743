/*
 * Holds one long offset in a public field and prints it as "ByteOffset:" followed by the number.
 */
using IKVM.Attributes;
using java.lang;
using System.Runtime.CompilerServices;

namespace com.fenbebex.pdf
{
  [global::IKVM.Attributes.SourceFile("SourceFile")]
  public class ByteOffset : Object
  {
    /// <summary>
    /// Callers read and write this directly; there is no getter or setter.
    /// </summary>
    [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final)]
    public long value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 153, 104, 103})]
    public ByteOffset(long l)
    {
      this.value = l;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 16)]
    public override string toString()
    {
      // For a value of 1024 this returns "ByteOffset:1024".
      return new StringBuilder().append("ByteOffset:").append(this.value).ToString();
    }
  }
}
