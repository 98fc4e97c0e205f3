using System;
using System.Collections.Generic;
using System.Linq;
using PatchType = MELRERO.Engines.Policy.Capabilities.LinuxPatch.PatchType;
using PatchSeverity = MELRERO.Engines.Policy.Capabilities.Patch.PatchSeverity;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	/// <summary>Helper extension for the <see cref="PatchTypeSeverities"/>. Separation of concern between public API and private implementation.</summary>
	internal static class PatchTypeSeveritiesExtensions
	{
		/// <summary>Creates a mask from a collection.</summary>
		/// <param name="patchTypesSeverities">The patch types severities.</param>
		/// <returns>The mask with combined values from the collection.</returns>
		public static PatchTypeSeverities CollectionToMask(this IReadOnlyCollection<PatchTypeSeverities> patchTypesSeverities)
		{
			PatchTypeSeverities combinedValues = PatchTypeSeverities.None;
			foreach (PatchTypeSeverities patchTypeSeverities in patchTypesSeverities)
			{
				// OR-combines the flags; an empty collection yields None, and duplicates have no
				// extra effect.
				combinedValues |= patchTypeSeverities;
			}

			return combinedValues;
		}

		/// <summary>
		/// Creates an instance based on the specified type and severity.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="severity">The severity.</param>
		/// <returns>An instance based on the specified type and severity.</returns>
		public static PatchTypeSeverities FromTypeAndSeverity(PatchType type, PatchSeverity severity)
		{
			// Severity matters only for Security; for other types it is ignored.
			switch (type)
			{
				case PatchType.NotSpecified:
					return PatchTypeSeverities.None;
				case PatchType.Security:
					switch (severity)
					{
						case PatchSeverity.NotSpecified:
							return PatchTypeSeverities.SecurityUnassigned;
						case PatchSeverity.Critical:
							return PatchTypeSeverities.SecurityCritical;
						case PatchSeverity.Important:
							return PatchTypeSeverities.SecurityImportant;
						case PatchSeverity.Moderate:
							return PatchTypeSeverities.SecurityModerate;
						case PatchSeverity.Low:
							return PatchTypeSeverities.SecurityLow;
						default:
							// Unknown enum values throw rather than mapping to None.
							throw new ArgumentOutOfRangeException(nameof(severity), severity, String.Empty);
					}
				case PatchType.BugFix:
					return PatchTypeSeverities.BugFix;
				case PatchType.Enhancement:
					return PatchTypeSeverities.Enhancement;
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, String.Empty);
			}
		}

		/// <summary>
		/// Joins the specified patch types and patch severities.
		/// </summary>
		/// <param name="types">The patch types.</param>
		/// <param name="severities">The patch severities.</param>
		/// <returns>A collection of the joined types and severities.</returns>
		public static IReadOnlyCollection<PatchTypeSeverities> JoinTypesAndSeverities(
			IReadOnlyCollection<PatchType> types,
			IReadOnlyCollection<PatchSeverity> severities)
		{
			// Security and NotSpecified are removed here and handled below, because Security needs
			// one value per severity. For example, types {BugFix, Security} with severities
			// {Critical, Low} give BugFix, SecurityCritical, SecurityLow.
			List<PatchTypeSeverities> typesAndSeverities = types
				.Except(new[] {PatchType.NotSpecified, PatchType.Security})
				.Select(type => FromTypeAndSeverity(type, PatchSeverity.NotSpecified))
				.ToList();

			// If Security is present but severities is empty, no security value is added.
			if (types.Contains(PatchType.Security))
			{
				typesAndSeverities.AddRange(severities.Select(severity => FromTypeAndSeverity(PatchType.Security, severity)));
			}

			if (types.Contains(PatchType.NotSpecified))
			{
				// None is added as a value, so it contributes nothing when the results are ORed
				// into a mask.
				typesAndSeverities.Add(PatchTypeSeverities.None);
			}

			return typesAndSeverities;
		}

		/// <summary>
		/// Maps a combined flags value to a collection of individual values.
		/// </summary>
		/// <param name="mask">The combined values.</param>
		/// <returns>The collection of individual values.</returns>
		public static IReadOnlyCollection<PatchTypeSeverities> MaskToCollection(this PatchTypeSeverities mask)
		{
			// None is returned as a single-item collection, so the result is never empty.
			if (mask == PatchTypeSeverities.None)
			{
				return new[] {PatchTypeSeverities.None};
			}

			List<PatchTypeSeverities> typesAndSeverities = new List<PatchTypeSeverities>();

			PatchTypeSeverities[] allTypesAndSeverities = Enum.GetValues(typeof(PatchTypeSeverities))
															  .Cast<PatchTypeSeverities>()
															  .Except(new[] {PatchTypeSeverities.None}).ToArray();

			// A value is kept only when all of its bits are set in the mask.
			foreach (PatchTypeSeverities typeAndSeverity in allTypesAndSeverities)
			{
				if ((mask & typeAndSeverity) == typeAndSeverity)
				{
					typesAndSeverities.Add(typeAndSeverity);
				}
			}

			return typesAndSeverities;
		}

		/// <summary>
		/// Maps a combined flags value into the corresponding patch types and severities.
		/// </summary>
		/// <param name="combinedValues">The combined values.</param>
		/// <returns>The corresponding patch types and severities.</returns>
		public static (IReadOnlyCollection<PatchType> types, IReadOnlyCollection<PatchSeverity> severities)
			ToTypeAndSeverity(this IReadOnlyCollection<PatchTypeSeverities> combinedValues)
		{
			HashSet<PatchType> types = new HashSet<PatchType>();
			HashSet<PatchSeverity> severities = new HashSet<PatchSeverity>();

			// The result is two independent sets, so the pairing between a type and its severity
			// is lost; BugFix and Enhancement add no severity.
			foreach (PatchTypeSeverities typeAndSeverity in combinedValues)
			{
				switch (typeAndSeverity)
				{
					case PatchTypeSeverities.None:
						types.Add(PatchType.NotSpecified);
						severities.Add(PatchSeverity.NotSpecified);
						break;
					case PatchTypeSeverities.SecurityUnassigned:
						types.Add(PatchType.Security);
						severities.Add(PatchSeverity.NotSpecified);
						break;
					case PatchTypeSeverities.SecurityCritical:
						types.Add(PatchType.Security);
						severities.Add(PatchSeverity.Critical);
						break;
					case PatchTypeSeverities.SecurityImportant:
						types.Add(PatchType.Security);
						severities.Add(PatchSeverity.Important);
						break;
					case PatchTypeSeverities.SecurityModerate:
						types.Add(PatchType.Security);
						severities.Add(PatchSeverity.Moderate);
						break;
					case PatchTypeSeverities.SecurityLow:
						types.Add(PatchType.Security);
						severities.Add(PatchSeverity.Low);
						break;
					case PatchTypeSeverities.BugFix:
						types.Add(PatchType.BugFix);
						break;
					case PatchTypeSeverities.Enhancement:
						types.Add(PatchType.Enhancement);
						break;
				}
			}

			return (types, severities);
		}
	}
}
