// Replaces the Java class library (java.util.Random, Date) for the converted code.
namespace java.util
{
	public class Random : java.lang.Object
	{
		private readonly System.Random random = new System.Random();

		public Random() { }

		public virtual int nextInt(int bound)
		{
			if (bound <= 0) throw new java.lang.IllegalArgumentException("bound must be positive");
			return random.Next(bound);
		}

		public virtual float nextFloat() { return random.NextSingle(); }
	}

	public class Date : java.lang.Object
	{
		private readonly long millis;

		public Date(long date) { millis = date; }

		public virtual long getTime() { return millis; }

		public override string toString()
		{
			// Java's form "EEE MMM dd HH:mm:ss zzz yyyy" in the local time zone; the zone is written as UTC or GMT+hh:mm.
			System.DateTimeOffset t = System.TimeZoneInfo.ConvertTime(System.DateTimeOffset.FromUnixTimeMilliseconds(millis), System.TimeZoneInfo.Local);
			System.TimeSpan off = t.Offset;
			string zone = off == System.TimeSpan.Zero ? "UTC" : "GMT" + (off < System.TimeSpan.Zero ? "-" : "+") + off.ToString("hh\\:mm");
			System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
			return t.ToString("ddd MMM dd HH:mm:ss ", inv) + zone + t.ToString(" yyyy", inv);
		}
	}
}
