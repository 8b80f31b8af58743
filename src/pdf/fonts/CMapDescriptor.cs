/*
 * Holds the fixed description of a CMap: its name, the character collection and registry it
 * belongs to, and whether it is vertical. It also stores a base name derived from the name.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace com.fenbebex.pdf.fonts
{
    [InnerClass(null, Modifiers.Private | Modifiers.Static)]
    [Modifiers(Modifiers.Super)]
    [SourceFile("SourceFile")]
    internal sealed class CMapDescriptor : java.lang.Object
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            159, 100, 163, 104, 103, 103, 103, 135,
            127, 6
        })]
        public CMapDescriptor(string name, string collectionName, string registry, bool vertical)
        {
            this.Name = name;
            this.CollectionName = collectionName;
            this.Registry = registry;
            this.IsVertical = vertical;
            // BaseName drops a trailing "-UCS2" using an ordinal match, so "UniJIS-UCS2" becomes
            // "UniJIS". Other names are kept whole, and a null name throws here.
            this.BaseName = (!name.EndsWith("-UCS2", System.StringComparison.Ordinal)) ? name : name.Substring(0, name.Length - 5);
        }

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public string Name;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public string CollectionName;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public string Registry;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public string BaseName;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public bool IsVertical;
    }
}
