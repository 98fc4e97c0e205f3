using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// <para>Represents an input that consumes a collection of integers.</para>
  /// </summary>
  /// <remarks>
  /// This is intended to be used when creating or updating multiple items by a unique ID.
  /// </remarks>
  public sealed class InputById : System.ComponentModel.DataAnnotations.IValidatableObject
  {
    /// <summary>
    /// <para>Default constructor.</para>
    /// </summary>
    public InputById()
    {
      // Omit is the default when the request body gives no ErrorPolicy.
      ErrorPolicy = ErrorPolicy.Omit;
    }

    #region Properties

    /// <summary>
    /// <para>Gets or sets the method of error handling for batch operations.</para>
    /// </summary>
    /// <value>
    /// <list type="bullet">
    ///   <item>
    ///     <term>Omit</term>
    ///     <description>
    ///       Do not process invalid items.
    ///     </description>
    ///   </item>
    ///   <item>
    ///     <term>Fail</term>
    ///     <description>
    ///       Fail operation immediately.
    ///     </description>
    ///   </item>
    /// </list>
    /// </value>
    /// <remarks>Defaults to <see cref="ErrorPolicy.Omit"/> if not specified..</remarks>
    [JsonConverter(typeof(StringEnumConverter))]
    public ErrorPolicy ErrorPolicy { get => _errorPolicy; set => _errorPolicy = value; }

    /// <summary>
    /// <para>Gets or sets the collection of integer identifiers.</para>
    /// </summary>
    public int[] Ids { get => _ids; set => _ids = value; }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Checks if the provided input is valid or not; i.e. no validation error.
    /// </summary>
    /// <returns>An empty collection if the input is valid</returns>
    IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext)
    {
      // All three checks run and every failure is collected, so one response can report several
      // problems at once.
      List<System.ComponentModel.DataAnnotations.ValidationResult> validationResults = new List<System.ComponentModel.DataAnnotations.ValidationResult>();

      // checks for zero length
      var result = Models.Validator.ValidateLength(_ids, nameof(Ids));
      if (result != null)
      {
        validationResults.Add(result);
      }

      // checks for duplicate
      result = Models.Validator.ValidateIdDuplicates(_ids, nameof(Ids));
      if (result != null)
      {
        validationResults.Add(result);
      }

      // checks for positive input
      result = Models.Validator.ValidatePositiveInput(_ids, nameof(Ids));
      if (result != null)
      {
        validationResults.Add(result);
      }

      // An empty list means the input passed all checks.
      return validationResults;
    }

    #endregion Methods

    #region Private Fields

    private ErrorPolicy _errorPolicy;
    private Int32[] _ids;

    #endregion Private Fields
  }
}
