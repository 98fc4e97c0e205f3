using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Defines query parameters that can be supplied by a client when requesting a list of base policies.
    /// </summary>
    public class QueryInput : IValidatableObject
    {
        /// <summary>
        /// Ten items per page when the client supplies no count; only the parameterless constructor
        /// applies this, so a binder that builds the object another way leaves Count at zero.
        /// </summary>
        internal const int  DefaultCount = 10;
        internal const int  DefaultStart = 1;
        /// <summary>
        /// Upper bound on page size; the Count setter clamps to it rather than reporting a
        /// validation error.
        /// </summary>
        internal const int  MaxCount     = 1000;
        int                 _count;
        bool                _createdByMe;
        string              _name;
        string              _path;
        int?                _start;

        /// <summary>
        /// Initializes an instance of <see cref="QueryInput" />.
        /// </summary>
        public QueryInput()
        {
            // Assigned through the properties so the same clamping in the Count setter applies to
            // the default.
            Count = DefaultCount;
            Start = DefaultStart;
        }
        /// <summary>
        /// Gets or sets the maximum number of items to be returned.
        /// </summary>
        /// <value>
        /// The maximum number of items to be returned.
        /// </value>
        /// <remarks>
        /// <para>
        /// The default value for this property is <c>10</c>. The default value is assigned in the constructor for the
        /// <see cref="QueryInput" /> class, therefore will not be set when this type is constructed via reflection (for example, when used as a parameter of a Web API
        /// method).
        /// </para>
        /// <para>
        /// This property must be non-negative and its value must be less than or equal to <c>1000</c>.
        /// </para>
        /// </remarks>
        public int Count
        {
            get => _count;
            // Clamps only from above: 5000 becomes 1000, but 0 or -3 are stored unchanged and are
            // rejected later by Validate through ValidatePositiveInput.
            set => _count = System.Math.Min(value, MaxCount);
        }
        /// <summary>
        /// Gets or sets a value indicating whether or not only base policies that were created by the current user account will be returned by a query.
        /// </summary>
        /// <value>
        /// <c>true</c> if only base policies created by the current user are returned; otherwise, <c>false</c> to return all base policies in a query.
        /// </value>
        public bool CreatedByMe
        {
            get => _createdByMe;
            set => _createdByMe = value;
        }
        /// <summary>
        /// Gets or sets the name of the base policies to be returned by a query.
        /// </summary>
        /// <value>
        /// The name of the base policy or <c>null</c> to not filter base policies by their name.
        /// </value>
        /// <remarks>
        /// <para>
        /// If this property is not set or has a value of <c>null</c> and other query parameters have not been defined, <b>all base policies</b> that are available to the
        /// authenticated user will be returned by a query. Therefore, clients must carefully consider whether only specifying a value for 
        /// the <see cref="Count" /> proeprty is sufficient when making their requests.
        /// </para>
        /// <para>
        /// This property can be set to any string value and can include the asterisk (<c>*</c>) character as a wildcard used to denote text matching. The asterisk wildcard
        /// character may be used along with regular alphanumeric characters. The value cannot be larger than 255 characters in length.
        /// </para>
        /// </remarks>
        [StringLength(
            255
        )]
        public string Name
        {
            get => _name;
            set => _name = value;
        }
        /// <summary>
        /// Gets or sets the path of the base policies to be returned by a query.
        /// </summary>
        /// <value>
        /// The folder path or <c>null</c> to not filter base policies by their folder path.
        /// </value>
        /// <remarks>
        /// <para>
        /// If this property is not set or has a value of <c>null</c> and other query parameters have not been defined, <b>all base policies</b> that are available to the
        /// authenticated user will be returned by a query. Therefore, clients must carefully consider whether only specifying a value for 
        /// the <see cref="Count" /> proeprty is sufficient when making their requests.
        /// </para>
        /// <para>
        /// This property can be set to any string value and can include the asterisk (<c>*</c>) character as a wildcard used to denote text matching. The asterisk wildcard
        /// character may be used along with regular alphanumeric characters. The value cannot be larger than 500 characters in length.
        /// </para>
        /// </remarks>
        [StringLength(
            500
        )]
        public string Path
        {
            get => _path;
            set => _path = value;
        }
        /// <summary>
        /// Gets or sets the starting index that should be used for the list of base policies that will be returned by a query.
        /// </summary>
        /// <value>
        /// The index of the item that should be used when starting to produce items for a query.
        /// </value>
        /// <remarks>
        /// <para>
        /// Use this property and the <see cref="Count" /> property together for paging over query results.
        /// </para>
        /// <para>
        /// The default value for this property is <c>1</c>. The default value is assigned in the constructor for the
        /// <see cref="QueryInput" /> class, therefore will not be set when this type is constructed via reflection
        /// (for example, when used as a parameter of a Web API method).
        /// </para>
        /// <para>
        /// This property must be non-negative.
        /// </para>
        /// </remarks>
        public int? Start
        {
            get => _start;
            set => _start = value;
        }
        /// <summary>
        /// Determines the validity of the current object.
        /// </summary>
        /// <param name="validationContext">
        /// The validation context.
        /// </param>
        /// <returns>
        /// A collection of validation results.
        /// </returns>
        public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Collects every failure instead of stopping at the first, so one response can report
            // problems with both Start and Count.
            List<ValidationResult>    results;

            results = new List<ValidationResult>();
            // Start is nullable, so a null start is passed through as it is and the non-negative
            // check decides how to treat it.
            AddIfNotDefault(
                Validator.ValidateNonNegativeInput(_start, nameof(Start))
            );
            // Count must be positive, so a zero count left by a binder that skipped the
            // constructor fails here instead of returning an empty page.
            AddIfNotDefault(
                Validator.ValidatePositiveInput(_count, nameof(Count))
            );

            return results;

            // Local helper that keeps null results out of the list, since the validators return
            // null when the input is acceptable.
            void AddIfNotDefault(ValidationResult result)
            {
                if (result != null)
                    results.Add(result);
            }
        }
    }
}
