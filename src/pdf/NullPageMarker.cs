/*
 * Marker type whose constructor always throws, so no instance can exist.
 */
using System;

namespace com.fenbebex.pdf
{
	internal sealed class NullPageMarker : java.lang.Object
	{
		internal NullPageMarker()
		{
			throw new NullReferenceException();
		}
	}
}
