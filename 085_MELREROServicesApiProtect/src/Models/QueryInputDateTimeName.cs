/*
 * Holds the parameters for a paged, filtered list query: count, start offset, name, a date range
 * and a created-by-me flag. The Count setter caps the page size at 1000 and the constructor gives
 * 10 as the default. Validate then adds range and length checks for Count, Start and Name. It
 * reports every failing check together, not just the first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports querying filtered, paginated data.
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="QueryInputDateTimeName"]/Type[1]/*'/>
    public sealed class QueryInputDateTimeName : IValidatableObject // --------------------- begin class
    {
        private Int32 _count;
        private Boolean _createdByMe;
        private String _name;
        private DateTime? _onOrAfter;
        private DateTime? _onOrBefore;
        private Int32? _start;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="QueryInputDateTimeName"]/Ctor[@name="Default"]/*'/>
        public QueryInputDateTimeName()
        {
            // Assigned through the property so the default goes through the same cap as client
            // values.
            Count = 10;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="QueryInputDateTimeName"]/Property[@name="Count"]/*'/>
        public Int32 Count
        {
            get => _count;
            // Caps only the top of the range: 5000 becomes 1000, but 0 or -5 are stored unchanged.
            // Those values are rejected later by ValidatePositiveInput in Validate, not here.
            set => _count = Math.Min(value, 1000);
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="QueryInputDateTimeName"]/Property[@name="CreatedByMe"]/*'/>
        public Boolean CreatedByMe
        {
            get => _createdByMe;
            set => _createdByMe = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="QueryInputDateTimeName"]/Property[@name="Name"]/*'/>
        public String Name
        {
            get => _name;
            set => _name = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="QueryInputDateTimeName"]/Property[@name="OnOrAfter"]/*'/>
        public DateTime? OnOrAfter
        {
            get => _onOrAfter;
            set => _onOrAfter = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="QueryInputDateTimeName"]/Property[@name="OnOrBefore"]/*'/>
        public DateTime? OnOrBefore
        {
            get => _onOrBefore;
            set => _onOrBefore = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="QueryInputDateTimeName"]/Property[@name="Start"]/*'/>
        public Int32? Start
        {
            get => _start;
            set => _start = value;
        }


        /// <inheritdoc/>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Each check below adds its message only when the helper returns non-null, so the list
            // holds one entry per failing property.
            var results = new List<ValidationResult>();

            var message = Validator.ValidatePositiveInput(_count, nameof(Count));

            if (message != null)
            {
                results.Add(message);
            }

            // Start is nullable; it is passed to the non-negative check as it is, so a null Start
            // is left to that helper.
            message = Validator.ValidateNonNegativeInput(_start, nameof(Start));

            if (message != null)
            {
                results.Add(message);
            }

            // Name is limited to 255 characters. OnOrAfter, OnOrBefore and CreatedByMe are not
            // checked, so a range where OnOrAfter is later than OnOrBefore passes validation.
            message = Validator.ValidateLength(_name, 255, nameof(Name));

            if (message != null)
            {
                results.Add(message);
            }

            return results;
        }
    } //---------------------------------------------------------- end class
}
