using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValroTro.Aom.Schema;

namespace ValroTro.Aom.MacroGeneration
{
    /// <summary>
    /// A subscriber of the Publisher: each published command is handed to Generate.
    /// </summary>
    public interface IPublisherLink
    {
        void Generate(GenerateArgs args);
    }

    /// <summary>
    /// Hands every command the object model publishes (property changes, transactions,
    /// connection commands, methods) to the subscribed code generators and audit trails, and
    /// names the objects those generators refer to: each object gets one variable name for as
    /// long as it is known, so all fragments about it use the same name.
    /// </summary>
    public static class Publisher
    {
        private static readonly object s_lock = new object();
        private static readonly List<IPublisherLink> s_subscribers = new List<IPublisherLink>();
        private static readonly Dictionary<object, string> s_macroContexts = new Dictionary<object, string>(ReferenceComparer.Instance);
        private static readonly Dictionary<object, int> s_suppressedContexts = new Dictionary<object, int>(ReferenceComparer.Instance);
        private static readonly Dictionary<string, int> s_nameCounters = new Dictionary<string, int>(StringComparer.Ordinal);

        /// <summary>The generators and audit trails that receive published commands.</summary>
        public static List<IPublisherLink> Subscribers
        {
            get { return s_subscribers; }
        }

        /// <summary>
        /// Hands the command to every subscriber, unless macro generation is suppressed for the
        /// context. A null context or command publishes nothing.
        /// </summary>
        public static void Publish(object context, object commandObject)
        {
            if (context == null || commandObject == null)
                return;

            IPublisherLink[] subscribers;
            lock (s_lock)
            {
                if (s_suppressedContexts.ContainsKey(context) || s_subscribers.Count == 0)
                    return;
                subscribers = s_subscribers.ToArray();
            }

            GenerateArgs args = new GenerateArgs(commandObject, context);
            foreach (IPublisherLink subscriber in subscribers)
            {
                subscriber.Generate(args);
            }
        }

        /// <summary>
        /// The variable name of the object in generated code, made on first use from its schema
        /// class name (or its type name) and a running number. Null gives an empty string.
        /// </summary>
        public static string GetMacroContextAsString(object theObject)
        {
            if (theObject == null)
                return string.Empty;

            lock (s_lock)
            {
                string name;
                if (s_macroContexts.TryGetValue(theObject, out name))
                    return name;

                string baseName = BaseNameOf(theObject);
                int counter;
                s_nameCounters.TryGetValue(baseName, out counter);
                counter++;
                s_nameCounters[baseName] = counter;

                name = baseName + counter.ToString(System.Globalization.CultureInfo.InvariantCulture);
                s_macroContexts[theObject] = name;
                return name;
            }
        }

        /// <summary>Forgets the variable name of the object (e.g. a disposed application).</summary>
        public static void FreeMacroContext(object theObject)
        {
            if (theObject == null)
                return;

            lock (s_lock)
            {
                s_macroContexts.Remove(theObject);
                s_suppressedContexts.Remove(theObject);
            }
        }

        /// <summary>
        /// Stops publishing for the context until PermitMacroContextGeneration is called as many
        /// times as this was.
        /// </summary>
        public static void SuppressMacroContextGeneration(object context)
        {
            if (context == null)
                return;

            lock (s_lock)
            {
                int count;
                s_suppressedContexts.TryGetValue(context, out count);
                s_suppressedContexts[context] = count + 1;
            }
        }

        public static void PermitMacroContextGeneration(object context)
        {
            if (context == null)
                return;

            lock (s_lock)
            {
                int count;
                if (!s_suppressedContexts.TryGetValue(context, out count))
                    return;
                if (count <= 1)
                    s_suppressedContexts.Remove(context);
                else
                    s_suppressedContexts[context] = count - 1;
            }
        }

        /// <summary>
        /// Forgets every variable name and suppression, so the next macro starts its names afresh.
        /// Subscribers stay subscribed.
        /// </summary>
        public static void Reset()
        {
            lock (s_lock)
            {
                s_macroContexts.Clear();
                s_suppressedContexts.Clear();
                s_nameCounters.Clear();
            }
        }

        private static string BaseNameOf(object theObject)
        {
            string name = null;
            AomObjectBase aomObject = theObject as AomObjectBase;
            if (aomObject != null)
                name = aomObject.AomSchemaClassName;
            if (string.IsNullOrEmpty(name))
                name = theObject.GetType().Name;

            int dot = name.LastIndexOf('.');
            if (dot >= 0)
                name = name.Substring(dot + 1);
            int tick = name.IndexOf('`');
            if (tick >= 0)
                name = name.Substring(0, tick);

            char[] letters = name.ToCharArray();
            for (int i = 0; i < letters.Length; i++)
            {
                if (!char.IsLetterOrDigit(letters[i]))
                    letters[i] = '_';
            }
            name = new string(letters);
            if (name.Length == 0 || !char.IsLetter(name[0]))
                name = "obj" + name;
            return char.ToLowerInvariant(name[0]) + name.Substring(1);
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }

    /// <summary>
    /// Suppresses macro generation for a context while it lives: use it in a using block.
    /// </summary>
    public sealed class PublisherSuppressant : IDisposable
    {
        private object m_context;

        public PublisherSuppressant(object context)
        {
            m_context = context;
            Publisher.SuppressMacroContextGeneration(context);
        }

        public void Dispose()
        {
            if (m_context != null)
            {
                Publisher.PermitMacroContextGeneration(m_context);
                m_context = null;
            }
        }
    }
}
