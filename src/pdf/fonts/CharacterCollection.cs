namespace com.fenbebex.pdf.fonts
{
	/// <summary>
	/// The characters of one CID collection (Registry-Ordering, e.g. Adobe-Japan1): a table from
	/// CID to the Unicode text of that glyph. DUMMY is the collection of an encoding that has none;
	/// it knows no CID.
	/// </summary>
	public class CharacterCollection : java.lang.Object
	{
		public static CharacterCollection DUMMY;

		private readonly com.fenbebex.util.IntMap sequences;

		private readonly string name;

		public CharacterCollection(com.fenbebex.util.IntMap cidToSeq, string name)
		{
			this.sequences = cidToSeq;
			this.name = name;
		}

		/// <summary>
		/// The text for a CID, or null when the collection has none for it.
		/// </summary>
		public virtual CharacterSeq GetCharsForCID(int cid)
		{
			return this.LookupSequence(cid);
		}

		internal virtual CharacterSeq LookupSequence(int cid)
		{
			return (CharacterSeq)this.sequences.get(cid);
		}

		public override string toString()
		{
			return this.name;
		}

		static CharacterCollection()
		{
			CharacterCollection.DUMMY = new CjkCollection(new com.fenbebex.util.IntMap(1), "DUMMY");
		}
	}
}
