/*
 * Builds a tree of bookmarks from a PDF outline and exposes each node's title, destination and
 * children. LoadRoot checks the outline root, reads its entry, then LoadChildren follows each
 * /First link and the /Next chain after it, recursing depth-first into every child before moving
 * to its next sibling. ReadEntry fills one node and returns its next sibling, so parsing a single
 * entry stays apart from walking the chain. A visited set shared by the whole walk stops cycles,
 * and every node ends with a non-null destination so the page and bound getters can delegate
 * without null checks.
 */
using System;
using System.Reflection;
using com.fenbebex.util.logging;
using ikvm.@internal;
using ikvm.extensions;
using java.util;
[assembly: AssemblyTitle("PDFTextStream")]
[assembly: AssemblyFileVersion("2.6.0.0")]
[assembly: AssemblyVersion("2.6.0.0")]

namespace com.fenbebex.pdf {
	public class Bookmark {
		private static Log log;
		private static bool infoEnabled;
		private static bool debugEnabled;
		private static java.util.Random random;

		private Bookmark() {
		}

		/// <summary>
		/// Fills the title and destination of one node from its outline dictionary and returns the
		/// entry named by /Next, or null, for the caller's sibling loop.
		/// </summary>
		private static PDFObj ReadEntry(Bookmark bookmark, PDFObj entry, PDFTextStreamCallback callback) {
			object obj = callback.resolveObject(entry.getDictEntry("/Title"));
			if (obj != null)
				if (obj is string)
					bookmark.title = (string) obj;
				else
					log.error("Invalid title object type [" + obj.getClass() + "] for " + 
						"bookmark at [" + entry.getKeyedString() + "] (" + callback.getName() + ')');
			// A direct /Dest wins; the /A action is consulted only when /Dest resolves to null.
			object dest = callback.resolveObject(entry.getDictEntry("/Dest"));
			if (dest == null) {
				obj = entry.getDictEntry("/A");
				if (obj != null) {
					Map action = null;
					if (obj is PDFObjRef) {
						PDFObj pDFObj = callback.getObj((PDFObjRef) obj, false);
						if (pDFObj != null)
							action = pDFObj.getDictionary();
					} else if (obj is Map)
						action = (Map) obj;
					else
						log.error("Invalid /A object type [" + obj.getClass() + "] for bookmark at [" + 
							entry.getKeyedString() + "] (" + callback.getName() + ')');
					if (action != null) {
						obj = callback.resolveObject(action.get("/S"));
						if (obj != null)
							if (obj is string) {
								// Only /GoTo actions supply a destination; other action types
								// leave dest null and fall through to the default Destination.
								if ("/GoTo".Equals(obj))
									dest = callback.resolveObject(action.get("/D"));
							} else
								log.error("Invalid /S object type [" + obj.getClass() + "] for action " + 
									"referred to by bookmark at [" + entry.getKeyedString() + "] (" + callback.getName() + ')');
					}
				}
			}
			if (dest != null) {
				string name = null;
				// A string is a named destination looked up through the callback; if the lookup
				// fails, dest stays a string and the List check below logs it as an invalid type.
				if (dest is string) {
					name = (string) dest;
					object destinationInfo = callback.getDestinationInfo(name);
					if (destinationInfo == null)
						log.info("No destination specified for bookmark with title [" + bookmark.getTitle() + "] at [" + entry.getKeyedString() + "] (" + callback.getName() + ")");
					else
						dest = destinationInfo;
				}
				if (dest is List) {
					List destList = (List) dest;
					bookmark.destination = new Destination(name, destList, entry, "bookmark", callback);
					if (bookmark.destination.getPageNumber() == -1)
						log.info("No page number specified for bookmark with title [" + bookmark.getTitle() + "] at [" + entry.getKeyedString() + "] (" + callback.getName() + ")");
				} else
					log.error("Invalid page number object type [" + dest.getClass() + "] for bookmark at" + 
						" [" + entry.getKeyedString() + "] (" + callback.getName() + ')');
			}
			// Guarantees a non-null destination, which getPageNumber and the bound getters depend
			// on.
			if (bookmark.destination == null) {
				bookmark.destination = new Destination();
				log.info("No destination information specified for bookmark with title [" + bookmark.getTitle() + "] at [" + entry.getKeyedString() + "] (" + callback.getName() + ")");
			}
			// For the root entry this return value is ignored by LoadRoot.
			return GetLinkedEntry(entry, "/Next", callback);
		}

		/// <summary>
		/// Returns null when the key is absent or its value is not an indirect reference.
		/// </summary>
		private static PDFObj GetLinkedEntry(PDFObj entry, string key, PDFTextStreamCallback callback) {
			object obj = entry.getDictEntry(key);
			if (obj != null)
				if (obj is PDFObjRef)
					return callback.getObj((PDFObjRef) obj, false);
				else
					log.error("Invalid " + key + " object type [" + obj.getClass() + "] in bookmark at [" + 
						entry.getKeyedString() + "] (" + callback.getName() + ')');
			return null;
		}

		private void AddChild(Bookmark child) {
			if (children == null)
				children = new ArrayList();
			children.add(child);
		}

		/// <summary>
		/// The parent's own key is added before walking, so a child chain that points back to it
		/// stops at once.
		/// </summary>
		private static void LoadChildren(Bookmark parent, PDFObj entry, PDFTextStreamCallback callback) {
			Set visited = new HashSet();
			visited.add(entry.getKeyedString());
			LoadChildren(parent, entry, callback, visited);
		}

		private static void LoadChildren(Bookmark parent, PDFObj entry, PDFTextStreamCallback callback, Set visited) {
			PDFObj next;
			for (PDFObj childEntry = GetLinkedEntry(entry, "/First", callback); childEntry != null; childEntry = next) {
				// Keys are shared across the whole tree, so an entry seen anywhere before ends the
				// current sibling chain, not just its own branch.
				if (!visited.add(childEntry.getKeyedString())) {
					log.error("Bookmark at [" + childEntry.getKeyedString() + "] already encountered in outline, " + 
						"skipping remaining entries (" + callback.getName() + ')');
					break;
				}
				Bookmark bookmark = new Bookmark();
				next = ReadEntry(bookmark, childEntry, callback);
				parent.AddChild(bookmark);
				// Grandchildren are loaded before the next sibling is read, so visited reflects
				// depth-first order.
				LoadChildren(bookmark, childEntry, callback, visited);
				// When mungeStrings is on, each title independently has a one-in-two chance of
				// being replaced by the result of LicenseInfo.a, applied after its subtree is
				// loaded.
				if (callback.mungeStrings() && random.nextFloat() < 0.5f)
					bookmark.title = LicenseInfo.a(bookmark.title);
			}
		}

		public virtual int getAllChildren(List l) {
			if (children == null) return 0;
			l.addAll(children);
			return getChildCnt();
		}

		/// <summary>
		/// Appends all direct children first, then each child's subtree in turn; with children A
		/// and B where A has child C, the list becomes A, B, C and the result is 3.
		/// </summary>
		public virtual int getAllDescendants(List l) {
			int allChildren = getAllChildren(l);
			int index = 0;
			// Iterates only over the count captured before recursion, since allChildren grows as
			// descendant counts are added.
			for (int count = allChildren; index < count; ++index)
				allChildren += ((Bookmark) children.get(index)).getAllDescendants(l);
			return allChildren;
		}

		public virtual int getChildCnt() {
			if (children == null) return 0;
			return children.size();
		}

		public virtual string getTitle() {
			return title;
		}

		public virtual string getDestinationName() {
			return destination.getName();
		}

		public virtual int getPageNumber() {
			return destination.getPageNumber();
		}

		public virtual float getLeftBound() {
			return destination.getLeftBound();
		}

		public virtual float getRightBound() {
			return destination.getRightBound();
		}

		public virtual float getTopBound() {
			return destination.getTopBound();
		}

		public virtual float getBottomBound() {
			return destination.getBottomBound();
		}

		/// <summary>
		/// Only the no-children case throws here; an out-of-range index on a non-empty list is left
		/// to the list's get.
		/// </summary>
		public virtual Bookmark getChild(int i) {
			if (children == null)
				throw new IndexOutOfRangeException("Bookmark [" + title + "] has no children, cannot retrieve child #" + i);
			return (Bookmark) children.get(i);
		}

		/// <summary>
		/// Returns a copy, so callers cannot change this node's children.
		/// </summary>
		public virtual List getAllChildren() {
			if (children == null)
				return new ArrayList();
			return new ArrayList(children);
		}

		public virtual List getAllDescendants() {
			List l = new ArrayList();
			getAllDescendants(l);
			return l;
		}

		/// <summary>
		/// Returns null rather than throwing for a missing, non-reference, unresolvable or wrongly
		/// typed root.
		/// </summary>
		internal static Bookmark LoadRoot(object root, PDFTextStreamCallback callback) {
			if (root == null) {
				if (debugEnabled)
					log.info("Could not retrieve bookmarks, none defined in PDF (" + callback.getName() + ')');
				return null;
			}
			if (!(root is PDFObjRef)) {
				log.error("Could not retrieve bookmarks, root outline object not of type PDFObjRef [" + root.getClass() + "] (" + callback.getName() + ')');
				return null;
			}
			PDFObj obj = callback.getObj((PDFObjRef) root, false);
			if (obj == null) {
				log.error("Could not retrieve bookmarks, root outline object could not be resolved (" + callback.getName() + ')');
				return null;
			}
			object type = callback.resolveObject(obj.getDictEntry("/Type"));
			// A missing /Type is accepted; only a present value other than /Outlines rejects the
			// root.
			if (type != null && !"/Outlines".Equals(type)) {
				log.error("Could not retrieve bookmarks, root outline object dict not of type /Outlines [" + type
					+ "] (" + callback.getName() + ')');
				return null;
			}
			Bookmark bookmark = new Bookmark();
			// The root gets a title and destination like any node, though an outline root usually
			// carries neither and so gets the default destination.
			ReadEntry(bookmark, obj, callback);
			LoadChildren(bookmark, obj, callback);
			return bookmark;
		}

		static Bookmark() {
			log = LoggingRegistry.getLog(ClassLiteral<Bookmark>.Value);
			infoEnabled = log.isInfoEnabled();
			debugEnabled = log.isDebugEnabled();
			random = new java.util.Random();
		}

		private string title;
		private Destination destination;
		private ArrayList children;
	}
}
