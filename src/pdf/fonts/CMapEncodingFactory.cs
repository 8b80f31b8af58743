/*
 * Keeps a process-wide singleton, built in the static initializer, that maps predefined CMap names
 * to multi-byte encodings and base names to character collections. At startup InitializeMappings
 * reads a directory resource listing the cmap files. With CJK support on, each listed entry is
 * stored as a CMapDescriptor placeholder in both maps; with it off, non-vertical entries get an
 * EmptyEncoding instead. Lookups strip one leading slash, and when they hit a placeholder they
 * call LoadCMap to parse the resource, replace the placeholder and repeat the lookup. Lookups and
 * loading are synchronized on the instance, so only one thread at a time changes the maps.
 */
using System;

namespace com
{
    namespace fenbebex.pdf
    {

        namespace fonts
        {
            using CMapFont = com.fenbebex.pdf.CMapFont;
            using ClassLiteral = ikvm.@internal.ClassLiteral<com.fenbebex.pdf.CMapFont>;

            /// <summary>
            /// PDFTextStream factory class to handle the management and reading of 
            /// pre-defined cmaps
            /// </summary>
            public class CMapEncodingFactory : global::java.lang.Object
            {
                private static com.fenbebex.util.logging.Log log;
                /// <summary>
                /// Read once in the static initializer, so changing the log level later does not
                /// switch these debug messages on or off.
                /// </summary>
                private static bool debugEnabled;
                private static CMapEncodingFactory singleton;

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                static CMapEncodingFactory()
                {
                    // log and debugEnabled must be set before the instance is built, because
                    // InitializeMappings logs through them.
                    log = com.fenbebex.util.logging.LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<CMapEncodingFactory>.Value);
                    debugEnabled = global::com.fenbebex.pdf.fonts.CMapEncodingFactory.log.isDebugEnabled();
                    global::com.fenbebex.pdf.fonts.CMapEncodingFactory.singleton = new global::com.fenbebex.pdf.fonts.CMapEncodingFactory();
                    global::com.fenbebex.pdf.fonts.CMapEncodingFactory.singleton.InitializeMappings();
                }

                private bool cjkSupportEnabled;
                /// <summary>
                /// Maps a CMap name without its leading slash to a MultiByteEncoding or, until it
                /// is loaded, to the CMapDescriptor placeholder for it.
                /// </summary>
                private global::java.util.HashMap encodings;
                /// <summary>
                /// Uses the same scheme as encodings, but its keys are descriptor BaseName values
                /// and its values are CharacterCollection objects.
                /// </summary>
                private global::java.util.HashMap collections;
                private bool loadingSuppressed;
                /// <summary>
                /// Ensures the CJK loading notice is logged at most once per process.
                /// </summary>
                private bool loadNoticeShown;

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public virtual global::com.fenbebex.pdf.fonts.MultiByteEncoding getCMapEncoding(string str)
                {
                    // Defaults copy to true, so callers of this overload get a copy rather than
                    // the cached encoding.
                    return this.getCMapEncoding(str, true);
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                public virtual global::com.fenbebex.pdf.fonts.CharacterCollection getCharacterCollection(string str)
                {
                    global::com.fenbebex.pdf.fonts.CharacterCollection collection = null;
                    if (str != null && str.Length > 0)
                    {
                        // Only one slash is stripped: "/Identity-H" becomes "Identity-H", and
                        // "//X" becomes "/X".
                        string key = (str[0] != '/' ? str : str.Substring(1));
                        object obj = this.collections.get(key);
                        // LoadCMap removes the placeholder before parsing, so the repeated call
                        // finds the parsed collection or nothing, and the recursion stops after
                        // one load.
                        if (obj is global::com.fenbebex.pdf.fonts.CMapDescriptor && !this.loadingSuppressed)
                        {
                            LoadCMap((global::com.fenbebex.pdf.fonts.CMapDescriptor)obj);
                            return getCharacterCollection(str);
                        }
                        collection = (global::com.fenbebex.pdf.fonts.CharacterCollection)obj;
                    }
                    if (null == collection && CMapEncodingFactory.debugEnabled)
                    {
                        CMapEncodingFactory.log.debug("No character collection found with name '" + str + "'");
                    }
                    return collection;
                }

                /// <summary>
                /// returns singleton instance of CMapEncodingFactory
                /// </summary>
                /// <returns> instance of CMapEncodingFactory
                /// </returns>
                public static CMapEncodingFactory instance()
                {
                    return CMapEncodingFactory.singleton;
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                private CMapEncodingFactory()
                {

                    // The CJK setting is read only once. Because the singleton is created in the
                    // static initializer, the configuration must be set before this class is first
                    // used.
                    this.cjkSupportEnabled = global::com.fenbebex.pdf.PDFTextStreamConfig.isCJKSupportEnabled();
                    this.encodings = new global::java.util.HashMap();
                    this.collections = new global::java.util.HashMap();
                    this.loadingSuppressed = false;
                    this.loadNoticeShown = false;
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                private void LoadCMap(global::com.fenbebex.pdf.fonts.CMapDescriptor cmapData)
                {
                    // Removing the placeholders first means a failed or partial load leaves no
                    // descriptor behind, so later lookups return null instead of trying again.
                    this.encodings.remove(cmapData.Name);
                    this.collections.remove(cmapData.BaseName);
                    if (!this.loadNoticeShown)
                    {
                        this.loadNoticeShown = true;
                        global::com.fenbebex.pdf.fonts.CMapEncodingFactory.log.info("Loading predefined cmaps for CJK support; Please refer to documentation for com.fenbebex.pdf.PDFTextStreamConfig for information on how to change this setting.");
                    }
                    // The descriptor's Registry value is used as the resource path, resolved
                    // through the CMapFont class literal.
                    global::java.io.InputStream @is = ClassLiteral.Value.getResourceAsStream(cmapData.Registry);
                    global::com.fenbebex.io.ExposedPushbackInputStream input = new global::com.fenbebex.io.ExposedPushbackInputStream(@is, 10);
                    try
                    {
                        if (@is == null)
                        {
                            // When the resource is missing, non-vertical names still get a
                            // non-null EmptyEncoding, while vertical ones stay removed and their
                            // lookups return null.
                            if (!cmapData.IsVertical)
                            {
                                this.encodings.put(cmapData.Name, new global::com.fenbebex.pdf.fonts.MultiByteEncoding.EmptyEncoding(cmapData.Name));
                            }
                            global::com.fenbebex.pdf.fonts.CMapEncodingFactory.log.warn("Could not load predefined cmap file [" + cmapData.Name + '.' + cmapData.CollectionName + "], file not found " + "(maybe you've installed the build of PDFTextStream that doesn't include the character maps for CJK encodings?).");
                        }
                        else
                        {
                            if (CMapEncodingFactory.debugEnabled)
                            {
                                CMapEncodingFactory.log.debug("Loading cmap " + cmapData.Name);
                            }
                            // A fresh CMapFont named after the descriptor is handed to the parser,
                            // and the font returned by ReadCMap supplies the encoding stored
                            // below.
                            global::com.fenbebex.pdf.parser.ObjectParser parser = new global::com.fenbebex.pdf.parser.ObjectParser(null, "CMAP_PARSER", true);
                            parser.SetInput(input, null, true);
                            parser.GetLexer().SetLexicalState(1);
                            parser.SetCMapFont(new CMapFont(null, cmapData.Name, cmapData.Name, "PREDEF_CMAP", cmapData.Name, "PREDEF_CMAP"));
                            parser.SetLookUpCollection(!cmapData.IsVertical);
                            CMapFont font = parser.ReadCMap();
                            // A vertical entry fills both maps. The collection is built from the
                            // inner encoding of the parsed MultiByteEncoding and stored under
                            // BaseName, and the encoding itself is stored under Name.
                            if (cmapData.IsVertical)
                            {
                                this.collections.put(cmapData.BaseName, new global::com.fenbebex.pdf.fonts.CharacterCollection(((global::com.fenbebex.pdf.fonts.MultiByteEncoding)font.getEncoding()).getEncoding(), cmapData.BaseName));
                                this.encodings.put(cmapData.Name, font.getEncoding());
                            }
                            else if ("cmap".Equals(cmapData.CollectionName))
                            {
                                this.encodings.put(cmapData.Name, font.getEncoding());
                            }
                            else
                            {
                                // For any other extension nothing is stored, so lookups of this
                                // name return null from then on.
                                CMapEncodingFactory.log.fatal("Invalid cmap file type [" + cmapData.Name + '.' + cmapData.CollectionName + "]");
                            }
                        }
                    }
                    catch (global::java.lang.Exception exception)
                    {
                        // Parse errors are logged and not rethrown. Because the placeholders are
                        // already gone, this cmap is not tried again.
                        CMapEncodingFactory.log.fatal("Error occurred attempting to load cmap file [" + cmapData.Name + '.' + cmapData.CollectionName + ']', exception);
                    }
                    finally
                    {
                        try
                        {
                            // The pushback stream is closed in every outcome, including a missing
                            // resource and a parse failure.
                            input.close();
                        }
                        catch (global::java.io.IOException ioe)
                        {
                            CMapEncodingFactory.log.warn("Error occurred attempting to close cmap file [" + cmapData.Name + '.' + cmapData.CollectionName + ']', ioe);
                        }
                    }
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                private void InitializeMappings()
                {
                    // The two identity encodings are registered before the directory is read and
                    // exist whether or not CJK support is on. A directory entry with the same name
                    // would replace one of them.
                    this.encodings.put("Identity-H", new global::com.fenbebex.pdf.fonts.MultiByteEncoding.IdentityEncoding(true));
                    this.encodings.put("Identity-V", new global::com.fenbebex.pdf.fonts.MultiByteEncoding.IdentityEncoding(false));
                    if (!this.cjkSupportEnabled)
                    {
                        log.info("CJK support disabled; Please refer to documentation for com.fenbebex.pdf.PDFTextStreamConfig for information on how to change this setting.");
                    }
                    global::java.util.Iterator iterator;
                    try
                    {
                        for (iterator = ReadCMapDirectory(); iterator.hasNext(); )
                        {
                            com.fenbebex.pdf.fonts.CMapDescriptor cmapData = (com.fenbebex.pdf.fonts.CMapDescriptor)iterator.next();
                            // With CJK support off, the collections map stays empty and vertical
                            // entries get no encoding at all.
                            if (!this.cjkSupportEnabled)
                            {
                                if (!cmapData.IsVertical)
                                {
                                    this.encodings.put(cmapData.Name, new global::com.fenbebex.pdf.fonts.MultiByteEncoding.EmptyEncoding(cmapData.Name));
                                }
                            }
                            else
                            {
                                // With CJK support on, nothing is parsed yet; each file is loaded
                                // on the first lookup that reaches its descriptor.
                                this.encodings.put(cmapData.Name, cmapData);
                                this.collections.put(cmapData.BaseName, cmapData);
                            }
                        }
                    }
                    catch (global::java.io.IOException err)
                    {
                        // ReadCMapDirectory reads every line before it returns, so an IOException
                        // here leaves only the identity entries in place.
                        CMapEncodingFactory.log.fatal("Error occurred initializing CMAP mappings", err);
                    }
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                private static global::java.util.Iterator ReadCMapDirectory()
                {
                    // If the directory resource is missing, a fatal message is logged and an empty
                    // iterator is returned, leaving only the identity mappings.
                    global::java.io.InputStream cdir = ClassLiteral.Value.getResourceAsStream("/com/fenbebex/pdf/fonts/cmaps/cmap_directory.txt");
                    if (cdir == null)
                    {
                        CMapEncodingFactory.log.fatal("Could not load predefined cmap files, cmap directory file not found.");
                        return (new global::java.util.ArrayList()).iterator();
                    }
                    try
                    {
                        // The directory is read as ASCII text with one entry per line, and the
                        // list starts with room for 128 entries.
                        global::java.io.BufferedReader reader = new global::java.io.BufferedReader(new global::java.io.InputStreamReader(cdir, "ASCII"));
                        global::java.util.ArrayList files = new global::java.util.ArrayList(128);
                        string line;
                        while ((line = reader.readLine()) != null)
                        {
                            line = line.Trim();
                            // Lines are trimmed first, then comment lines starting with "#" and
                            // blank lines are skipped.
                            if (!line.StartsWith("#"))
                            {
                                if (line.Length == 0)
                                {
                                    continue;
                                }
                                // For "a/b/Foo-H.cmap" the last segment is "Foo-H.cmap", giving
                                // name "Foo-H" and ext "cmap". The whole trimmed line goes into
                                // the descriptor too, and the flag is true only when ext is "ccol"
                                // (== compares string values in C#).
                                string[] tokens = line.Split('/');
                                string name = tokens[tokens.Length - 1];
                                tokens = name.Split('.');
                                name = tokens[0];
                                string ext = tokens[1];
                                files.add(new com.fenbebex.pdf.fonts.CMapDescriptor(name, ext, line, "ccol" == ext));
                            }
                        }

                        // The list is complete before the finally block closes the directory
                        // stream, so the iterator does not depend on that stream.
                        return files.iterator();
                    }
                    finally
                    {
                        try
                        {
                            cdir.close();
                        }
                        catch (global::java.lang.Exception exception)
                        {
                            // A failure to close the directory stream is reported only when debug
                            // logging is on.
                            if (CMapEncodingFactory.debugEnabled)
                            {
                                CMapEncodingFactory.log.debug("Error occurred attempting to close the cmap directory inputstream", exception);
                            }
                        }
                    }
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                public virtual global::com.fenbebex.pdf.fonts.MultiByteEncoding getCMapEncoding(string str, bool copy)
                {
                    global::com.fenbebex.pdf.fonts.MultiByteEncoding encoding = null;
                    // A null or empty name skips the lookup and returns null, with a debug
                    // message.
                    if (str != null && str.Length > 0)
                    {
                        string key = (str[0] != '/' ? str : str.Substring(1));
                        object obj = this.encodings.get(key);
                        // A placeholder is handled as in getCharacterCollection: it is loaded
                        // once, then the lookup runs again with the same copy flag.
                        if (obj is global::com.fenbebex.pdf.fonts.CMapDescriptor && !this.loadingSuppressed)
                        {
                            LoadCMap((global::com.fenbebex.pdf.fonts.CMapDescriptor)obj);
                            return getCMapEncoding(str, copy);
                        }
                        encoding = (global::com.fenbebex.pdf.fonts.MultiByteEncoding)obj;
                    }
                    if (null == encoding)
                    {
                        if (CMapEncodingFactory.debugEnabled)
                        {
                            CMapEncodingFactory.log.debug("No encoding found for name '" + str + "'");
                        }
                        return null;
                    }
                    else if (copy)
                    {
                        // With copy true the caller gets encoding.CreateCopy(); with copy false it
                        // gets the cached object stored in the map.
                        return encoding.CreateCopy();
                    }
                    else
                    {
                        return encoding;
                    }
                }
            }
        }
    }
}
