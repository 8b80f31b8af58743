/*
 * Scope of named fonts and XObjects that can chain to a parent scope. Each map is created on the
 * first add, so a scope with nothing added holds no map. getFont and getXObject look in this scope
 * first, then ask the parent recursively. A name here hides the same name further up the chain,
 * and null comes back when no scope has it.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace com.fenbebex.pdf
{
    [SourceFile("SourceFile")]
    public class Resources : Object
    {
        private HashMap fonts;

        private HashMap xObjects;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private Resources parent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 163, 104, 103 })]
        internal Resources(Resources parent)
        {
            // A null parent ends the chain.
            this.parent = parent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 174, 147, 110 })]
        internal virtual void AddXObject(string name, PDFObj xObject)
        {
            if (this.xObjects == null)
            {
                this.xObjects = new HashMap();
            }
            // Adding a name that is already present replaces the earlier entry.
            this.xObjects.put(name, xObject);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 168, 147, 110 })]
        internal virtual void AddFont(string name, FontMapping font)
        {
            if (this.fonts == null)
            {
                this.fonts = new HashMap();
            }
            this.fonts.put(name, font);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 180, 130, 104, 178, 107, 173 })]
        public virtual FontMapping getFont(string str)
        {
            FontMapping font = null;
            if (this.fonts != null)
            {
                font = (FontMapping)this.fonts.get(str);
            }
            // A name stored with a null value counts as missing and also falls through to the
            // parent.
            if (font == null && this.parent != null)
            {
                font = this.parent.getFont(str);
            }
            return font;
        }

        [LineNumberTable(new byte[] { 3, 130, 104, 178, 107, 173 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PDFObj getXObject(string str)
        {
            PDFObj xObject = null;
            if (this.xObjects != null)
            {
                xObject = (PDFObj)this.xObjects.get(str);
            }
            if (xObject == null && this.parent != null)
            {
                xObject = this.parent.getXObject(str);
            }
            return xObject;
        }
    }
}
