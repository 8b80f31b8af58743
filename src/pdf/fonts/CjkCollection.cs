/*
 * A character collection built from an IntMap and a name. Its LookupSequence returns null for
 * every CID, so it never supplies a character sequence for any code.
 */
using System.Runtime.CompilerServices;
using com.fenbebex.util;
using com.fenbebex.util.logging;
using IKVM.Attributes;
using java.lang;

namespace com.fenbebex.pdf.fonts
{
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Static)]
    internal sealed class CjkCollection : CharacterCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void EnsureInitialized()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(13)]
        internal CjkCollection(IntMap mapping, string name) : base(mapping, name)
        {
        }

        internal override CharacterSeq LookupSequence(int cid)
        {
            return null;
        }
    }
}
