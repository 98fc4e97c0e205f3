using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports querying a large set of data, identifying the point
    ///   in the dataset by an opaque bookmark.
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BookmarkQueryInput"]/Type[1]/*'/>
    public sealed class BookmarkQueryInput : IValidatableObject // ------------ begin class
    {
        private UInt64 _bookmark;
        private Int32 _count;
        private DateTime? _onOrAfter;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BookmarkQueryInput"]/Ctor[@name="Default"]/*'/>
        public BookmarkQueryInput()
        {
            // Going through the setter applies the same cap as client input, so the default page
            // size is 10.
            Count = 10;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BookmarkQueryInput"]/Property[@name="Bookmark"]/*'/>
        [CLSCompliant(false)]
        public UInt64 Bookmark
        {
            get => _bookmark;
            set => _bookmark = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BookmarkQueryInput"]/Property[@name="Count"]/*'/>
        public Int32 Count
        {
            get => _count;
            // Values above 100 are cut to 100 silently, e.g. 500 becomes 100; zero and negative
            // values pass here and are rejected by Validate.
            set => _count = Math.Min(value, 100);
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BookmarkQueryInput"]/Property[@name="OnOrAfter"]/*'/>
        public DateTime? OnOrAfter
        {
            get => _onOrAfter;
            set => _onOrAfter = value;
        }


        /// <inheritdoc/>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Only Count is checked; Bookmark and OnOrAfter take any value.
            var message = Validator.ValidatePositiveInput(_count, nameof(Count));

            if (message == null)
            {
                return Array.Empty<ValidationResult>();
            }

            return new[] { message };
        }
    } //------------------------------------------------------- end class
}
