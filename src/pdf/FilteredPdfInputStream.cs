/*
 * Reads PDF bytes through a pushback stream and decodes embedded streams. Raw bytes are passed
 * through and echoed into a rolling text buffer until the stream keyword matcher fires. The stream
 * body is then captured, either by a declared length or by scanning to the end-stream marker, and
 * decrypted when a crypt filter is set. It is decoded through a chain of Flate, LZW, ASCII85 and
 * ASCIIHex decoders, chosen from an explicit list or from the last "/Filter" seen in the buffered
 * text. While a decoded stream is open, read() serves its bytes; afterwards it pushes back LF plus
 * the end marker so the parser sees the stream close. Length and filter settings apply to the next
 * stream only.
 */
using System;
using IKVM.Attributes;
using com.fenbebex.io;
using com.fenbebex.pdf;
using com.fenbebex.pdf.parser;
using com.fenbebex.pdf.util;
using com.fenbebex.util;
using com.fenbebex.util.logging;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using java.util.regex;
using java.util.zip;
using javax.crypto;

namespace com.fenbebex.pdf
{
	[Implements(new string[]
	{
		"com.fenbebex.pdf.StreamDecoder",
		"com.fenbebex.io.BackupInputStream"
	})]
	internal class FilteredPdfInputStream : InputStream, BackupInputStream, StreamDecoder
	{
		// The pushback capacity is 256 bytes and the text buffer holds 1024 chars. A stream length
		// of -1 means "unknown": the body is then found by scanning for the end marker.
		public FilteredPdfInputStream(PDFTextStream pdf, ObjectParser parser, RandomAccessInputStream input, string description)
		{
			this.endStreamDetector = new EndStreamDetector(this, null);
			this.streamKeywordMatcher = new StreamKeywordMatcher(this, null);
			this.inflater = new Inflater();
			this.activeFilters = new ArrayList(4);
			this.nextStreamLength = -1;
			this.copyBuffer = new byte[512];
			this.atEndOfInput = false;
			this.recentText = new TextBuffer(this, 1024);
			this.rawData = new ExposedByteArrayOutputStream(1024);
			this.inflatedData = new ExposedByteArrayOutputStream(1024);
			this.PushbackInput = new ExposedPushbackInputStream(input, 256);
			this.input = input;
			this.streamDescription = description;
			this.objectParser = parser;
			this.autoDetectFilters = true;
			this.pdf = pdf;
		}

		// Offsets are used only by setNextStreamLength to reject a declared length that would run
		// past the next object. With null offsets, that check is skipped.
		public virtual void SetObjectOffsets(TreeSet offsets)
		{
			this.objectOffsets = offsets;
		}

		// When non-null, ReadStreamData passes every raw stream byte through a cipher obtained
		// from this filter. When null, the bytes are kept as read.
		public virtual void SetCryptFilter(CryptFilter filter)
		{
			this.cryptFilter = filter;
		}

		// Drops all per-stream state for a new input. The crypt filter and object offsets are
		// kept; the redirection target is cleared.
		public virtual void ResetWithInput(RandomAccessInputStream input)
		{
			this.PushbackInput = new ExposedPushbackInputStream(input, 256);
			this.input = input;
			this.atEndOfInput = false;
			this.DecodedStream = null;
			this.recentText.Reset();
			this.rawData.reset();
			this.activeFilters.clear();
			this.redirectionTarget = null;
			this.autoDetectFilters = true;
			this.nextStreamLength = -1;
		}

		// The text buffer is cleared first, so filter detection only sees text read during this
		// call. The keyword check runs before each byte is read. On a match it has already decoded
		// the stream via BeginStream, and the loop ends; at end of input, atEndOfInput is set
		// instead.
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void ReadRawStream()
		{
			this.recentText.Reset();
			while (!this.TryFinishStream())
			{
				this.lastByte = this.PushbackInput.read();
				if (this.lastByte == -1)
				{
					this.atEndOfInput = true;
					return;
				}
				this.recentText.Append((char)this.lastByte);
			}
		}

		// Returns the smallest recorded offset that is at or after the position, because tailSet
		// is inclusive. Example: offsets {100, 500} and position 120 give 500. Returns null if no
		// offsets are set or none lie at or after the position.
		private Long FindNextObjectOffset(Long position)
		{
			if (this.objectOffsets == null)
			{
				return null;
			}
			SortedSet sortedSet = this.objectOffsets.tailSet(position);
			return sortedSet.isEmpty() ? null : (Long)sortedSet.first();
		}

		// Each name must match a whole alternative: "/Fl" counts as Flate but "/FlateDecodeX" does
		// not. Ids are added in list order, which is the decoding order. Null names are skipped.
		// Unknown names are treated as non-text, which makes ReadStreamData yield an empty stream.
		private void ParseFilterNames(List names)
		{
			this.activeFilters.clear();
			lock (ClassLiteral<FilteredPdfInputStream>.Value)
			{
				int i = 0;
				int count = names.size();
				while (i < count)
				{
					string name = (string)names.get(i);
					if (name == null)
					{
						log.warn("Null filter name in filters list (" + this.streamDescription + ')');
					}
					else if (flatePattern.matcher(CharSequence.Cast(name)).matches())
					{
						this.activeFilters.add(FlateFilterId);
					}
					else if (ascii85Pattern.matcher(CharSequence.Cast(name)).matches())
					{
						this.activeFilters.add(Ascii85FilterId);
					}
					else if (asciiHexPattern.matcher(CharSequence.Cast(name)).matches())
					{
						this.activeFilters.add(AsciiHexFilterId);
					}
					else if (lzwPattern.matcher(CharSequence.Cast(name)).matches())
					{
						this.activeFilters.add(LzwFilterId);
					}
					else if (nonTextPattern.matcher(CharSequence.Cast(name)).matches())
					{
						if (debugEnabled)
						{
							log.debug("Non-text filter found in filter list [" + name + "] (" + this.streamDescription + ')');
						}
						this.activeFilters.add(NonTextFilterId);
					}
					else
					{
						log.warn("Unknown filter name in filters list [" + name + "] (" + this.streamDescription + ')');
						this.activeFilters.add(NonTextFilterId);
					}
					i++;
				}
			}
		}

		// With skipLineEnd, exactly one line end after the keyword is consumed: CRLF, a lone CR or
		// a lone LF. Any other byte is pushed back. Filters come from auto-detection unless
		// setNextStreamFilters chose them, and detection is re-armed for the following stream.
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		private void BeginStream(bool skipLineEnd)
		{
			if (skipLineEnd)
			{
				this.lastByte = this.PushbackInput.read();
				if (this.lastByte == PDFConstants.CR)
				{
					this.lastByte = this.PushbackInput.read();
					if (this.lastByte != PDFConstants.LF)
					{
						this.PushbackInput.unread(this.lastByte);
					}
				}
				else if (this.lastByte != PDFConstants.LF)
				{
					this.PushbackInput.unread(this.lastByte);
				}
			}
			if (this.autoDetectFilters)
			{
				this.DetectFilters();
			}
			this.autoDetectFilters = true;
			this.recentText.Reset();
			// Without a redirection target, the decoded bytes stay in DecodedStream for read() to
			// serve.
			if (this.redirectionTarget == null)
			{
				this.ReadStreamData(true);
				return;
			}
			// With a target, the target decides whether filters are applied. All bytes go to it,
			// and the stream is then closed at once, so read() continues with raw input after the
			// stream.
			this.ReadStreamData(this.redirectionTarget.decodeStreamData());
			if (debugEnabled)
			{
				log.debug("Redirecting contents of stream to outputstream... (" + this.streamDescription + ')');
			}
			ExposedByteArrayInputStream exposedByteArrayInputStream = this.DecodedStream as ExposedByteArrayInputStream;
			if (exposedByteArrayInputStream != null)
			{
				this.redirectionTarget.write(exposedByteArrayInputStream.getBytes(), 0, exposedByteArrayInputStream.size());
			}
			else
			{
				int num;
				while ((num = this.DecodedStream.read(this.copyBuffer, 0, 512)) != -1)
				{
					this.lastByte = num;
					this.redirectionTarget.write(this.copyBuffer, 0, this.lastByte);
				}
			}
			this.FinishDecodedStream();
		}

		// Inflates straight into the output's backing array after its current count, so bytes the
		// caller already placed there stay in front. The loop stops when inflate returns 0. If the
		// array fills, the rest is written in 1024-byte chunks through write, which lets the
		// output grow. A DataFormatException is logged at debug level and the method returns
		// normally.
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		private void InflateInto(Inflater source, ExposedByteArrayOutputStream output)
		{
			byte[] buffer = output.getBytes();
			int capacity = buffer.Length;
			int count = output.size();
			try
			{
				while (true)
				{
					int inflated = source.inflate(buffer, count, capacity - count);
					count += inflated;
					if (inflated == 0)
					{
						output.setCount(count);
						return;
					}
					if (count == capacity)
					{
						output.setCount(count);
						buffer = new byte[1024];
						while ((inflated = source.inflate(buffer, 0, 1024)) > 0)
						{
							output.write(buffer, 0, inflated);
						}
						return;
					}
				}
			}
			catch (DataFormatException ex)
			{
				if (debugEnabled)
				{
					log.debug("Error deflating stream data", ex);
				}
			}
		}

		// Called before each raw byte in ReadRawStream. On a match the stream starts without
		// skipping a line end.
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		protected internal virtual bool TryFinishStream()
		{
			if (this.streamKeywordMatcher.TryMatchStreamKeyword())
			{
				this.BeginStream(false);
				return true;
			}
			return false;
		}

		// Fills rawData with the stream body, then builds DecodedStream from it. The end detector
		// is always consulted, so bytes between a declared length's end and the end marker are
		// still included.
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		private void ReadStreamData(bool applyFilters)
		{
			this.rawData.reset();
			if (this.cryptFilter == null)
			{
				if (this.nextStreamLength != -1)
				{
					// Copies at most 512 bytes per read. Example: a length of 1300 reads 512, 512,
					// then 276. Hitting end of input mid-copy marks the whole input as ended.
					int total = 0;
					int read = 0;
					do
					{
						if ((read = this.PushbackInput.read(this.copyBuffer, 0, java.lang.Math.min(512, this.nextStreamLength - total))) == -1)
						{
							break;
						}
						total += read;
						this.rawData.write(this.copyBuffer, 0, read);
					}
					while (total != this.nextStreamLength);
					if (read == -1)
					{
						this.atEndOfInput = true;
					}
				}
				while (!this.endStreamDetector.MatchEndStream() && !this.atEndOfInput)
				{
					this.rawData.write(this.PushbackInput.read());
				}
			}
			else
			{
				Cipher cipher;
				// With a known length, the limited stream feeds a CipherInputStream that drains
				// exactly that many bytes into rawData. Any bytes after that, up to the marker,
				// still go through update one byte at a time.
				if (this.nextStreamLength != -1)
				{
					LimitedInputStream limited = new LimitedInputStream(this.PushbackInput, this.nextStreamLength);
					cipher = this.cryptFilter.getCipher(limited);
					CipherInputStream cipherStream = new CipherInputStream(limited, cipher);
					CommonOps.redirect(cipherStream, this.rawData, false);
				}
				else
				{
					cipher = this.cryptFilter.getCipher(this.PushbackInput);
				}
				while (!this.endStreamDetector.MatchEndStream() && !this.atEndOfInput)
				{
					this.rawData.write(cipher.update(new byte[] { (byte)this.PushbackInput.read() }));
				}
				// doFinal runs only when the length was unknown, since the CipherInputStream path
				// finishes its cipher itself. A failure here is logged at debug level and the
				// bytes decrypted so far are kept.
				if (this.nextStreamLength == -1 && !this.atEndOfInput)
				{
					try
					{
						this.rawData.write(cipher.doFinal());
					}
					catch (java.security.GeneralSecurityException ex)
					{
						if (debugEnabled)
						{
							log.debug("Could not finish decrypting stream data (" + this.streamDescription + ')', ex);
						}
					}
				}
			}
			// The declared length is spent; the next stream must set it again.
			this.nextStreamLength = -1;
			// At end of input the result is empty, whatever bytes were collected.
			if (this.atEndOfInput)
			{
				this.DecodedStream = new ExposedByteArrayInputStream(new byte[0]);
				if (debugEnabled)
				{
					log.debug("Encountered premature end-of-file while looking for the end of a stream.");
				}
				return;
			}
			this.DecodedStream = new ExposedByteArrayInputStream(this.rawData.getBytes(), 0, this.rawData.size());
			if (applyFilters)
			{
				if (debugEnabled)
				{
					log.debug("Filtering stream built with stream object of size: " + this.rawData.size() + " using filters: " + this.DescribeFilters());
				}
				if (this.activeFilters.size() != 0)
				{
					// One non-text filter anywhere in the chain empties the whole stream; no
					// decoder runs.
					if (this.activeFilters.contains(NonTextFilterId))
					{
						this.DecodedStream = emptyStream;
					}
					else
					{
						int count = this.activeFilters.size();
						// Decoders wrap one another in list order, so the first listed filter is
						// undone first.
						for (int i = 0; i < count; i++)
						{
							object filter = this.activeFilters.get(i);
							if (filter == FlateFilterId)
							{
								this.inflater.reset();
								// A Flate filter that is first in the chain is inflated eagerly
								// from rawData. A later one wraps the previous stream in a
								// streaming InflaterInputStream. The single inflater is reset for
								// each.
								if (i == 0)
								{
									bool retried = false;
									while (true)
									{
										try
										{
											this.inflater.setInput(this.rawData.getBytes(), 0, this.rawData.size());
											this.inflatedData.reset();
											// When Flate is the only filter, a parser exists and
											// nothing is redirected, the inflated bytes go into
											// the lexer's own byte source, after the bytes it
											// still had pending. DecodedStream is set empty, so
											// read() meets the end at once.
											if (this.objectParser != null && count == 1 && this.redirectionTarget == null)
											{
												MarkableByteReader reader = this.objectParser.GetLexer().GetByteSource();
												int pending = reader.CopyPendingTo(this.inflatedData);
												this.InflateInto(this.inflater, this.inflatedData);
												reader.SetBuffer(this.inflatedData.getBytes(), this.inflatedData.size(), pending, true);
												this.DecodedStream = emptyStream;
											}
											else
											{
												this.InflateInto(this.inflater, this.inflatedData);
												this.DecodedStream = new ExposedByteArrayInputStream(this.inflatedData.getBytes(), 0, this.inflatedData.size());
											}
											break;
										}
										catch (IOException)
										{
											// After a first failure, rawData is cut to the index
											// findWord returns for the end marker and inflation is
											// retried once. If no marker is found, or the retry
											// fails too, the IOException propagates.
											if (retried)
											{
												throw;
											}
											int end = MiscUtilities.findWord(PDFConstants.ENDSTREAM_B_ARR, 9, this.rawData.getBytes(), this.rawData.size());
											if (end == -1)
											{
												throw;
											}
											this.rawData.setCount(end);
											retried = true;
										}
									}
								}
								else
								{
									this.DecodedStream = new InflaterInputStream(this.DecodedStream, this.inflater, 1024);
								}
							}
							else if (filter == LzwFilterId)
							{
								LzwInputStream.InitializeStatics();
								this.DecodedStream = new LzwInputStream(this.DecodedStream);
							}
							else if (filter == Ascii85FilterId)
							{
								this.DecodedStream = new Ascii85InputStream(this.DecodedStream);
							}
							else if (filter == AsciiHexFilterId)
							{
								ASCIIHexInputStream.EnsureInitialized();
								this.DecodedStream = new ASCIIHexInputStream(this.DecodedStream);
							}
							else
							{
								// An id outside the four decoders yields an empty stream and ends
								// the chain.
								this.DecodedStream = emptyStream;
								if (log.isDebugEnabled())
								{
									log.debug("Unsupported filter type indicated in active filters: " + filter);
								}
								break;
							}
						}
					}
				}
			}
			this.rawData.reset();
		}

		// Joins names in chain order, dropping the trailing comma. Example: Flate then ASCII85
		// gives "{Flate,ASCII85}", and an empty chain gives "{}".
		public virtual string DescribeFilters()
		{
			if (this.activeFilters.size() == 0)
			{
				return "{}";
			}
			StringBuffer stringBuffer = new StringBuffer();
			stringBuffer.append('{');
			int i = 0;
			int count = this.activeFilters.size();
			while (i < count)
			{
				object obj = this.activeFilters.get(i);
				if (obj == FlateFilterId)
				{
					stringBuffer.append("Flate");
				}
				else if (obj == Ascii85FilterId)
				{
					stringBuffer.append("ASCII85");
				}
				else if (obj == AsciiHexFilterId)
				{
					stringBuffer.append("ASCII_HEX");
				}
				else if (obj == LzwFilterId)
				{
					stringBuffer.append("LZW");
				}
				else
				{
					stringBuffer.append("Other filter (unsupported)");
				}
				stringBuffer.append(',');
				i++;
			}
			stringBuffer.deleteCharAt(stringBuffer.length() - 1);
			return stringBuffer.append('}').toString();
		}

		// Only text after the last "/Filter" in the buffer is searched, starting at that key's
		// last character. Any listed non-text name there makes non-text the sole filter. Otherwise
		// each supported filter found by full or short name is added once, ordered by
		// PositionMarker's sort order reversed.
		[Obsolete]
		private void DetectFilters()
		{
			this.activeFilters.clear();
			int num = this.recentText.LastIndexOf(filterKey);
			if (num < 0)
			{
				return;
			}
			num += 6;
			char[] array = ccittFaxName;
			if (this.recentText.IndexOf(array, num) > -1 || this.recentText.IndexOf(array = dctName, num) > -1 || this.recentText.IndexOf(array = jbig2Name, num) > -1 || this.recentText.IndexOf(array = runLengthName, num) > -1 || this.recentText.IndexOf(array = jpxName, num) > -1 || this.recentText.IndexOf(array = cryptName, num) > -1 || this.recentText.IndexOf(array = standardName, num) > -1)
			{
				if (debugEnabled)
				{
					log.debug("Non-text filter found [" + new string(array) + "] (" + this.streamDescription + ')');
				}
				this.activeFilters.add(NonTextFilterId);
				return;
			}
			ArrayList arrayList = new ArrayList(4);
			PositionMarker marker = PositionMarker.Locate(ascii85Name, ascii85Abbrev, Ascii85FilterId, this.recentText, num);
			if (marker != null)
			{
				arrayList.add(marker);
			}
			marker = PositionMarker.Locate(asciiHexName, asciiHexAbbrev, AsciiHexFilterId, this.recentText, num);
			if (marker != null)
			{
				arrayList.add(marker);
			}
			marker = PositionMarker.Locate(flateName, flateAbbrev, FlateFilterId, this.recentText, num);
			if (marker != null)
			{
				arrayList.add(marker);
			}
			marker = PositionMarker.Locate(lzwName, lzwAbbrev, LzwFilterId, this.recentText, num);
			if (marker != null)
			{
				arrayList.add(marker);
			}
			if (arrayList.size() > 0)
			{
				Collections.sort(arrayList);
				Collections.reverse(arrayList);
				int i = 0;
				int count = arrayList.size();
				while (i < count)
				{
					this.activeFilters.add(((PositionMarker)arrayList.get(i)).Tag);
					i++;
				}
			}
		}

		// Pushing the marker first and LF second means later reads yield LF, then the 9 marker
		// bytes. The 256-byte pushback area must have room for these 10 bytes.
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		private void FinishDecodedStream()
		{
			this.activeFilters.clear();
			this.DecodedStream = null;
			this.PushbackInput.unread(PDFConstants.ENDSTREAM_B_ARR, 0, 9);
			this.PushbackInput.unread(PDFConstants.LF);
		}

		// Once input has ended, every call returns -1. With no decoded stream open, raw bytes are
		// returned and appended to the text buffer for filter detection.
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public override int read()
		{
			if (this.atEndOfInput)
			{
				return -1;
			}
			if (this.DecodedStream != null)
			{
				this.lastByte = this.DecodedStream.read();
				if (this.lastByte == -1)
				{
					// A space closes each decoded stream, so no token of one content stream runs
					// into the next one of the same page.
					if (!this.separatorSent)
					{
						this.separatorSent = true;
						return 32;
					}
					// On the call after the space, the document is asked to load its next content
					// object. If the lexer's source is then at its end, -1 is returned. If that
					// load left a new DecodedStream, the recursive read continues from it;
					// otherwise the stream is closed and raw reading resumes.
					this.separatorSent = false;
					this.DecodedStream = null;
					if (this.pdf != null && this.pdf.LoadNextContentObject() && this.objectParser.GetLexer().GetByteSource().IsAtEnd())
					{
						return -1;
					}
					if (this.DecodedStream == null)
					{
						this.FinishDecodedStream();
					}
					return this.read();
				}
			}
			else
			{
				this.lastByte = this.PushbackInput.read();
				this.recentText.Append((char)this.lastByte);
			}
			return this.lastByte;
		}

		// The target stays in effect for every later stream until ResetWithInput clears it.
		public virtual void redirectStreamTo(PDFRedirectionOutputStream target)
		{
			this.redirectionTarget = target;
		}

		// Lengths below 10 are ignored and the end is found by scanning. Example: with offsets
		// {1000}, position 900 and length 200, no offset lies at or after 1100, so the length is
		// rejected. A length of 50 ends at 950, whose next offset is also 1000, so it is kept.
		public virtual void setNextStreamLength(long length)
		{
			if (length < 10L)
			{
				if (debugEnabled)
				{
					log.debug("Attempted to set stream length to " + length + " bytes; switching to manually finding end of stream data to prevent stream data extent underrun (" + this.streamDescription + ")");
				}
				return;
			}
			try
			{
				// This is the position of the next unread byte: bytes still held in the pushback
				// area were read from input but not yet consumed.
				long num = this.input.position() - this.PushbackInput.pushbackLength();
				Long left = this.FindNextObjectOffset(new Long(num));
				if (left != null)
				{
					Long left2 = this.FindNextObjectOffset(new Long(num + length));
					if (left2 == null || !left.equals(left2))
					{
						if (debugEnabled)
						{
							log.debug("Attempted to set stream length to " + length + " bytes; exceeds length of current object (" + this.streamDescription + ")");
						}
						return;
					}
				}
			}
			catch (IOException ex)
			{
				if (debugEnabled)
				{
					log.debug("Could not get current inputstream's position", ex);
				}
				return;
			}
			// The value is narrowed to int.
			this.nextStreamLength = (int)length;
		}

		// Explicit filters replace auto-detection for the next stream only; BeginStream re-enables
		// detection.
		public virtual void setNextStreamFilters(List filters)
		{
			this.ParseFilterNames(filters);
			this.autoDetectFilters = false;
		}

		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void startStream()
		{
			this.BeginStream(true);
		}

		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public override void close()
		{
			this.PushbackInput.close();
		}

		// Pushing back is allowed only while reading raw input. With a decoded stream open it
		// throws, because the bytes would land in the raw input instead.
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void unread(byte[] bytes)
		{
			if (this.DecodedStream != null)
			{
				throw new IOException("Cannot back up PDFInputStream while it's reading out of a decoded stream.");
			}
			this.PushbackInput.unread(bytes);
		}

		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void unread(byte[] bytes, int offset, int length)
		{
			if (this.DecodedStream != null)
			{
				throw new IOException("Cannot back up PDFInputStream while it's reading out of a decoded stream.");
			}
			this.PushbackInput.unread(bytes, offset, length);
		}

		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void unread(int b)
		{
			if (this.DecodedStream != null)
			{
				throw new IOException("Cannot back up PDFInputStream while it's reading out of a decoded stream.");
			}
			this.PushbackInput.unread(b);
		}

		// Returns the value it stores, so the call can sit inside an expression.
		internal static bool SetAtEndOfInput(FilteredPdfInputStream stream, bool value)
		{
			stream.atEndOfInput = value;
			return value;
		}

		// debugEnabled is read once at class load, so later log-level changes do not affect the
		// guarded debug calls. The filter ids are distinct Integer objects compared by reference
		// (==), so only their identity matters.
		static FilteredPdfInputStream()
		{
			log = LoggingRegistry.getLog(ClassLiteral<FilteredPdfInputStream>.Value);
			debugEnabled = log.isDebugEnabled();
			emptyStream = new ByteArrayInputStream(new byte[0]);
			filterKey = "/Filter".ToCharArray();
			ccittFaxName = "/CCITTFaxDecode".ToCharArray();
			dctName = "/DCTDecode".ToCharArray();
			jbig2Name = "/JBIG2Decode".ToCharArray();
			runLengthName = "/RunLengthDecode".ToCharArray();
			jpxName = "/JPXDecode".ToCharArray();
			cryptName = "/Crypt".ToCharArray();
			standardName = "/Standard".ToCharArray();
			ascii85Name = "/ASCII85Decode".ToCharArray();
			asciiHexName = "/ASCIIHexDecode".ToCharArray();
			flateName = "/FlateDecode".ToCharArray();
			lzwName = "/LZWDecode".ToCharArray();
			ascii85Abbrev = "/A85".ToCharArray();
			asciiHexAbbrev = "/AHx".ToCharArray();
			flateAbbrev = "/Fl".ToCharArray();
			lzwAbbrev = "/LZW".ToCharArray();
			flatePattern = CompileAlternatives(new string[]
			{
				"/FlateDecode",
				"/Fl"
			});
			ascii85Pattern = CompileAlternatives(new string[]
			{
				"/ASCII85Decode",
				"/A85"
			});
			asciiHexPattern = CompileAlternatives(new string[]
			{
				"/ASCIIHexDecode",
				"/AHx"
			});
			lzwPattern = CompileAlternatives(new string[]
			{
				"/LZWDecode",
				"/LZW"
			});
			nonTextPattern = CompileAlternatives(new string[]
			{
				"/CCITTFaxDecode",
				"/CCF",
				"/DCTDecode",
				"/DCT",
				"/JBIG2Decode",
				"/RunLengthDecode",
				"/RL",
				"/JPXDecode",
				"/Crypt",
				"/Standard"
			});
			FlateFilterId = new Integer(1);
			AsciiHexFilterId = new Integer(2);
			Ascii85FilterId = new Integer(4);
			LzwFilterId = new Integer(8);
			NonTextFilterId = new Integer(16);
		}

		// Joins the alternatives with '|' into one regex. Example: {"/FlateDecode", "/Fl"} becomes
		// "/FlateDecode|/Fl". At least one alternative is needed, or deleteCharAt gets index -1.
		private static Pattern CompileAlternatives(string[] alternatives)
		{
			StringBuffer stringBuffer = new StringBuffer(64);
			int i = 0;
			while (i < alternatives.Length)
			{
				stringBuffer.append(alternatives[i]);
				stringBuffer.append('|');
				i++;
			}
			stringBuffer.deleteCharAt(stringBuffer.length() - 1);
			return Pattern.compile(stringBuffer.toString());
		}

		public static void Noop()
		{
		}

		// Has a 256-byte pushback capacity, which FinishDecodedStream and the parser's unread
		// calls share.
		protected internal ExposedPushbackInputStream PushbackInput;
		// While non-null, read() serves decoded bytes and every unread overload throws.
		protected internal InputStream DecodedStream;
		private EndStreamDetector endStreamDetector;
		private StreamKeywordMatcher streamKeywordMatcher;
		private Inflater inflater;
		private string streamDescription;
		private ArrayList activeFilters;
		private bool autoDetectFilters;
		// -1 means the length is unknown; it is set back to -1 after each stream is read.
		private int nextStreamLength;
		private CryptFilter cryptFilter;
		// Holds the last byte read, and in BeginStream's copy loop the chunk length.
		private int lastByte;
		// True between the space emitted after a decoded stream and the next read() call.
		private bool separatorSent;
		// Its 512-byte size matches the chunk size used in ReadStreamData and BeginStream.
		private byte[] copyBuffer;
		private bool atEndOfInput;
		private ObjectParser objectParser;
		// Keeps recent raw chars so DetectFilters can find the stream dictionary's "/Filter"
		// entry.
		private TextBuffer recentText;
		private ExposedByteArrayOutputStream rawData;
		private ExposedByteArrayOutputStream inflatedData;
		private PDFRedirectionOutputStream redirectionTarget;
		private PDFTextStream pdf;
		private RandomAccessInputStream input;
		private TreeSet objectOffsets;
		private static Log log;
		private static bool debugEnabled;
		private static InputStream emptyStream;
		private static char[] filterKey;
		private static char[] ccittFaxName;
		private static char[] dctName;
		private static char[] jbig2Name;
		private static char[] runLengthName;
		private static char[] jpxName;
		private static char[] cryptName;
		private static char[] standardName;
		private static char[] ascii85Name;
		private static char[] asciiHexName;
		private static char[] flateName;
		private static char[] lzwName;
		private static char[] ascii85Abbrev;
		private static char[] asciiHexAbbrev;
		private static char[] flateAbbrev;
		private static char[] lzwAbbrev;
		private static Pattern flatePattern;
		private static Pattern ascii85Pattern;
		private static Pattern asciiHexPattern;
		private static Pattern lzwPattern;
		private static Pattern nonTextPattern;
		public static Integer FlateFilterId;
		public static Integer AsciiHexFilterId;
		public static Integer Ascii85FilterId;
		public static Integer LzwFilterId;
		public static Integer NonTextFilterId;
	}
}
