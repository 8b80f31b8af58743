/*
 * Orders PDFObjRef values by ascending getId, for use anywhere a java.util.Comparator is expected.
 */
using IKVM.Attributes;
using java.util;

namespace com.fenbebex.pdf
{
    [InnerClass(null, Modifiers.Static)]
    [SourceFile("SourceFile")]
    [Implements(new[]
    {
        "java.util.Comparator"
    })]
    internal sealed class ObjRefIdComparer : java.lang.Object, Comparator
    {
        internal int firstId;

        internal int secondId;

        [LineNumberTable(372)]
        internal ObjRefIdComparer()
        {
        }

        [LineNumberTable(new byte[]
        {
            161, 5, 113, 113, 110, 98,
            110, 130
        })]
        public int compare(object first, object second)
        {
            // Both arguments must be PDFObjRef or the cast fails; the ids are stored in fields, so
            // each call overwrites those left by the previous comparison.
            this.firstId = ((PDFObjRef)first).getId();
            this.secondId = ((PDFObjRef)second).getId();
            // Explicit comparisons return -1, 0 or 1 and cannot overflow the way subtracting ids
            // of opposite sign could.
            if (this.firstId < this.secondId)
            {
                return -1;
            }
            if (this.firstId > this.secondId)
            {
                return 1;
            }
            return 0;
        }

        [HideFromJava]
        bool Comparator.equals(object other)
        {
            // Equality is plain object equality, as this class defines no equals of its own.
            return java.lang.Object.instancehelper_equals(this, other);
        }
    }
}
