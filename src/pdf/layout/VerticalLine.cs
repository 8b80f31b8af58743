/*
 * A BaseLineImpl for text units stacked vertically: units are kept in descending order of end y,
 * the line's width stands in for its ascent and thickness, and a space is written where the
 * vertical gap to the next unit exceeds that unit's height.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
    [Modifiers(Modifiers.Super)]
    [SourceFile("SourceFile")]
    internal sealed class VerticalLine : BaseLineImpl
    {
        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeVerticalLine()
        {
        }

        [LineNumberTable(new byte[] { 159, 155, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VerticalLine(TextUnitImpl unit)
            : base(unit)
        {
        }

        [LineNumberTable(new byte[] { 159, 174, 109, 121, 106, 227, 61, 230, 71, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doInsert(TextUnitImpl unit)
        {
            // Scans from the last unit back and inserts after the first whose endypos is at least
            // the new one's, so ties go after equal units; inserting 15 into 30, 20, 10 gives 30,
            // 20, 15, 10, and a unit above all goes to index 0.
            int index = this.getTextUnitCnt() - 1;
            while (true)
            {
                if (index <= -1)
                {
                    break;
                }
                if (unit.endypos() <= units.ItemAt(index).endypos())
                {
                    @add(index + 1, unit);
                    return;
                }
                index += -1;
            }
            @add(0, unit);
        }

        [LineNumberTable((ushort)23)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override float ascent()
        {
            // For a vertical line the horizontal extent is reported as the ascent.
            return width();
        }

        [LineNumberTable((ushort)27)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override float thickness()
        {
            return width();
        }

        [LineNumberTable((ushort)16)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private VerticalLine()
        {
        }

        [LineNumberTable((ushort)43)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override string buildToStringHeader()
        {
            return new java.lang.StringBuilder().append("VerticalLine (ey").append(head().endypos()).append(", y").append(tail().ypos())
                .append(", x")
                .append(xpos())
                .append(")")
                .toString();
        }

        [LineNumberTable((ushort)19)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override BaseLineImpl emptyInstance()
        {
            // Uses the private constructor, which passes no unit to the base class.
            return new VerticalLine();
        }

        [LineNumberTable(new byte[] { 159, 189, 153, 167 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override bool checkWriteChar(OutputHandler output, TextUnitImpl unit, TextUnitImpl nextUnit, LayoutParameters parameters)
        {
            // The gap runs from this unit's end to the next one's start: endypos 100, next ypos
            // 115 and height 10 give 15 > 10, so one space; the result is always true.
            if (nextUnit != null && nextUnit.ypos() - unit.endypos() > nextUnit.height())
            {
                output.spaces(1);
            }
            return true;
        }

        [HideFromJava]
        static VerticalLine()
        {
            BaseLineImpl.EnsureInitialized();
        }
    }
}
