using java.lang;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// An indirect reference: object number and generation. Two references are equal when both
	/// numbers are, whatever their subclass, so a PDFObj finds its entry in a map keyed by refs.
	/// </summary>
	public class PDFObjRef : Object
	{
		private readonly int id;

		private readonly int genNum;

		public PDFObjRef(int id, int genNum)
		{
			this.id = id;
			this.genNum = genNum;
		}

		public static void InitializeStatics()
		{
		}

		public virtual int getId()
		{
			return id;
		}

		public virtual int getGenNum()
		{
			return genNum;
		}

		public virtual string getKeyedString()
		{
			return "obj(" + id + "," + genNum + ")";
		}

		public override bool equals(object obj)
		{
			PDFObjRef other = obj as PDFObjRef;
			return other != null && other.id == id && other.genNum == genNum;
		}

		public override int hashCode()
		{
			return id * 31 + genNum;
		}

		public override string toString()
		{
			return id + " " + genNum + " R";
		}
	}
}
