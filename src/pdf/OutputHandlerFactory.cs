/*
 * Builds OutputHandler instances by reflection from a class supplied at construction. The
 * constructor looks up two public constructors on that class, one taking an Appendable and one
 * taking a Writer, and caches them. forBuffer and forWriter then call the matching cached
 * constructor with their argument and cast the result. A failure that maps to a
 * java.lang.Exception is logged through the shared static log and returns null, so callers must
 * check for null. A lazily created caller identity is passed to every reflective lookup and call.
 */
using System;

namespace com.fenbebex.pdf {
    using ByteCodeHelper = global::IKVM.Runtime.ByteCodeHelper;

    [global::IKVM.Attributes.SourceFile("SourceFile")]
    public class OutputHandlerFactory : global::java.lang.Object
    {
        [global::IKVM.Attributes.Modifiers(Modifiers = global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::com.fenbebex.util.logging.Log log;

        [global::IKVM.Attributes.Modifiers(Modifiers = global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::java.lang.Class factoryClass;

        [global::IKVM.Attributes.Modifiers(Modifiers = global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::java.lang.reflect.Constructor bufferConstructor;

        [global::IKVM.Attributes.Modifiers(Modifiers = global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::java.lang.reflect.Constructor writerConstructor;

        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::ikvm.@internal.CallerID callerId;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void Placeholder()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 158, 104, 103, 127, 0, 127, 0 })]
        [global::IKVM.Attributes.Throws("java.lang.Exception")]
        public OutputHandlerFactory(global::java.lang.Class c)
        {
            // Both lookups run here, before any handler is built. A class that lacks either the
            // Appendable or the Writer constructor makes this constructor throw, instead of
            // failing later inside forBuffer or forWriter.
            this.factoryClass = c;
            this.bufferConstructor = c.getConstructor(new global::java.lang.Class[] { global::ikvm.@internal.ClassLiteral<global::java.lang.Appendable>.Value }, OutputHandlerFactory.GetCallerId());
            this.writerConstructor = c.getConstructor(new global::java.lang.Class[] { global::ikvm.@internal.ClassLiteral<global::java.io.Writer>.Value }, OutputHandlerFactory.GetCallerId());
        }

        public virtual global::java.lang.Class getFactoryClass()
        {
            return this.factoryClass;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 127, 27, 97, 112 })]
        public virtual global::com.fenbebex.pdf.OutputHandler forBuffer(global::java.lang.Appendable a)
        {
            try
            {
                // Any exception from the reflective call, including one thrown by the target
                // constructor itself, is handled by the catch below.
                return (global::com.fenbebex.pdf.OutputHandler)this.bufferConstructor.newInstance(new object[] { a }, OutputHandlerFactory.GetCallerId());
            }
            catch (global::System.Exception ex)
            {
                // MapException turns the caught .NET exception into its Java form. A null result
                // means it is not a java.lang.Exception, for example an Error, so it is rethrown
                // unchanged rather than logged.
                global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }

                OutputHandlerFactory.log.error("Could not create OutputHandler for buffer because: ", mapped);
                // A null return is the only failure signal the caller gets; the cause goes only to
                // the log.
                return null;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 179, 127, 27, 97, 112 })]
        public virtual global::com.fenbebex.pdf.OutputHandler forWriter(global::java.io.Writer w)
        {
            try
            {
                // This mirrors forBuffer, but uses the Writer-taking constructor.
                return (global::com.fenbebex.pdf.OutputHandler)this.writerConstructor.newInstance(new object[] { w }, OutputHandlerFactory.GetCallerId());
            }
            catch (global::System.Exception ex)
            {
                // Non-Exception throwables are rethrown here too; only Exceptions are logged and
                // turned into null.
                global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }

                OutputHandlerFactory.log.error("Could not create OutputHandler for writer because: ", mapped);
                return null;
            }
        }

        [global::IKVM.Attributes.LineNumberTable(10)]
        static OutputHandlerFactory()
        {
            // The log is keyed to this class and is set when the type is initialized, so it exists
            // before any instance can report an error.
            OutputHandlerFactory.log = global::com.fenbebex.util.logging.LoggingRegistry.getLog(global::ikvm.@internal.ClassLiteral<global::com.fenbebex.pdf.OutputHandlerFactory>.Value);
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::ikvm.@internal.CallerID GetCallerId()
        {
            // The identity is created on first use and then reused for every later lookup and
            // call.
            if (callerId == null)
            {
                OutputHandlerFactory.callerId = new global::com.fenbebex.pdf.OutputHandlerFactory.CallerIdentity();
            }

            return OutputHandlerFactory.callerId;
        }

        /// <summary>
        /// An empty subclass whose instance serves as this class's caller identity in reflective
        /// calls.
        /// </summary>
        private sealed class CallerIdentity : global::ikvm.@internal.CallerID
        {
            internal CallerIdentity()
            {
            }
        }
    }
}
