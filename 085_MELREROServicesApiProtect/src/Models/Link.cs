/*
 * Holds the hypermedia parts of API responses. A Link wraps one absolute Uri, and Links maps
 * relation names such as "self" or "next" to Link values. Results<T> pairs a read-only item list
 * with an optional Links map and is built through the static Results.Create overloads.
 */
namespace MELRERO.Services.Api.Protect.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Web.Http;
    using Data.Protect.Patches;

    /// <summary>
    /// </summary>
    public sealed class Link
    {
        private readonly Uri _href;

        /// <summary>
        /// The string goes through new Uri, which throws on null or on text that is not an absolute
        /// URI, so callers pass the output of Url.Link.
        /// </summary>
        internal Link(string href) : this(new Uri(href))
        {
        }

        internal Link(Uri href)
        {
            _href = href;
        }

        /// <summary>
        /// </summary>
        public Uri Href => _href;
    }

    /// <summary>
    /// </summary>
    [Serializable]
    public sealed class Links : Dictionary<string, Link>
    {
        internal Links()
        {
        }

        /// <summary>
        /// This is the serialization constructor the [Serializable] dictionary needs, so that the
        /// base class can restore its entries from SerializationInfo.
        /// </summary>
        private Links(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    internal static class Results
    {
        internal static Results<T> Create<T>(IReadOnlyList<T> value, Links links) => new Results<T>(value, links);

        /// <summary>
        /// This overload leaves Links null, as for an empty page, so readers of
        /// Results&lt;T&gt;.Links must allow for null.
        /// </summary>
        internal static Results<T> Create<T>(IReadOnlyList<T> value) => new Results<T>(value, null);
    }

    /// <summary>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class Results<T>
    {
        private readonly Links _links;
        private readonly IReadOnlyList<T> _value;

        /// <summary>
        /// The value must not be null, because Count reads _value.Count directly.
        /// </summary>
        internal Results(IReadOnlyList<T> value, Links links)
        {
            _value = value;
            _links = links;
        }

        /// <summary>
        /// </summary>
        public int Count => _value.Count;

        /// <summary>
        /// </summary>
        public Links Links => _links;

        /// <summary>
        /// </summary>
        public IReadOnlyList<T> Value => _value;
    }
}
