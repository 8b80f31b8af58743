/*
 * A growable list of strings backed by an array, where UsedCount marks how many leading slots are
 * in use. The java.util.AbstractList overrides forward to the typed addString, getString and
 * removeString methods.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace com.fenbebex.util
{
    [SourceFile("SourceFile")]
    public class StringList : java.util.AbstractList
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            159, 155, 232, 58, 231, 71, 108
        })]
        public StringList(int initialSize)
        {
            this.UsedCount = 0;
            this.list = new string[initialSize];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 167, 108 })]
        public override bool add(object obj)
        {
            // Non-string elements are stored as their String.valueOf text, so a null object
            // becomes the string "null".
            this.addString(String.valueOf(obj));
            return true;
        }

        [LineNumberTable(67)]
        public virtual string getString(int index)
        {
            return this.list[index];
        }

        public override int size()
        {
            return this.UsedCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 175, 111, 166, 123 })]
        public virtual void addString(string str)
        {
            // The array grows only when every slot is full, just before the write.
            if (this.list.Length == this.UsedCount)
            {
                this.expand();
            }
            this.list[this.UsedCount++] = str;
        }

        [LineNumberTable(new byte[] { 159, 183, 113, 117, 103 })]
        protected internal virtual void expand()
        {
            // Doubling plus one lets a zero initial size grow: 0 becomes 1, then 3, then 7.
            string[] destination = new string[this.list.Length * 2 + 1];
            ByteCodeHelper.arraycopy_fast(this.list, 0, destination, 0, this.list.Length);
            this.list = destination;
        }

        [LineNumberTable(new byte[]
        {
            1, 137, 107, 50, 198, 142
        })]
        public virtual string removeString(int index)
        {
            string result = this.list[index];
            // Later elements shift left one place; the old last slot keeps its reference until it
            // is overwritten.
            for (int i = index; i < this.UsedCount - 1; i++)
            {
                this.list[i] = this.list[i + 1];
            }
            this.UsedCount--;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 152, 104 })]
        public StringList() : this(10)
        {
        }

        public override void clear()
        {
            // Only the count is reset; the array keeps its length and its old references.
            this.UsedCount = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(47)]
        public override object remove(int index)
        {
            return this.removeString(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(63)]
        public override object get(int index)
        {
            return this.getString(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(75)]
        public override string toString()
        {
            // Wraps the AbstractList text, which lists the elements up to size().
            return new StringBuilder().append("StringList (").append(base.toString()).append(')').ToString();
        }

        protected internal string[] list;

        protected internal int UsedCount;
    }
}
