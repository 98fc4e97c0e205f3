/*
 * Wraps the licensing back ends behind one static entry point for the activation forms, covering
 * both activation paths (entitlement-based LEA licenses and activation keys) plus trial, offline,
 * clearing and seat settings. Online calls go to ActivationManager or a ProtectLeaClient-created
 * client, and known failures are caught, traced and turned into STActivationResultWithMessage or
 * status tuples instead of propagating. Two LEA calls time the server round trip through progress
 * callbacks and publish the duration as a telemetry metric. After a successful activation,
 * UpdateRegistrationAsync must run its steps in order: apply seats to the database, notify the
 * services, then re-register cloud enrollment, retrying the whole sequence on user-viewable
 * failures.
 */
#nullable disable
namespace MELRERO.Activation
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Globalization;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;
  using MELRERO.Branding;
  using MELRERO.BusinessObjects;
  using MELRERO.Core;
  using MELRERO.Core.Collections.Generic;
  using MELRERO.Licensing.Common;
  using MELRERO.Licensing.Lea;
  using MELRERO.Licensing.Protect;
  using MELRERO.Telemetry.Protect;
  using MELRERO.UI.Controllers;
  using MELRERO.UI.Controllers.Configuration;
  using MELRERO.UI.UserControls;

  /// <summary>
  /// Provides internal helper functions.
  /// </summary>
  internal static class ActivationController
  {
    /// <summary>
    /// Upper bound on how many times UpdateRegistrationAsync runs its full apply-and-notify
    /// sequence before reporting failure.
    /// </summary>
    private const int MaxRetryAttempts = 3;

    /// <summary>
    /// Activates new ILS activation keys.
    /// </summary>
    /// <param name="entitlements">
    /// The entitlements to be consumed.
    /// </param>
    /// <param name="cancellationToken">
    /// The token to observe for cancellation.
    /// </param>
    /// <returns>
    /// A <see cref="CategorizedLicenseResults"/> that represents the asynchronous
    /// operation that provides the result of the activation operation.
    /// </returns>
    internal static Task<CategorizedLicenseResults> ActivateLeaAsync(
      IReadOnlyList<Entitlement> entitlements,
      CancellationToken cancellationToken)
    {
      // The license consumption is the longest part of all the activation process on server side.
      // We want to get the duration from ILic to our code.
      Stopwatch stopwatchConsumeLicense = null;

      // The progress callback closes over stopwatchConsumeLicense, so the start and stop statuses
      // reported by ActivationManager share one timer for this activation call.
      return ActivationManager.ActivateLeaAsync(entitlements,
          new SyncProgress<LicenseOperationStatus>(
                  status =>
                    {
                      switch (status)
                      {
                        // A repeated calling status replaces the stopwatch, so the measured time
                        // always runs from the most recent call to the response.
                        case LicenseOperationStatus.CallingILicConsumeService:
                          stopwatchConsumeLicense = Stopwatch.StartNew();
                          break;

                        case LicenseOperationStatus.ReceivedILicConsumeServiceResponse:
                        {
                          // A response status without an earlier calling status has nothing to
                          // measure, so no trace or metric is emitted.
                          if (stopwatchConsumeLicense == null)
                          {
                            return;
                          }

                          var elapsedMilliseconds = stopwatchConsumeLicense.ElapsedMilliseconds;
                          Trace.Out()
                            .Verbose("ILS consume license time {0} ms.", elapsedMilliseconds);
                          // The metric is published as a one-element bulk message under the name
                          // lea.consumeLicenseTimeMs, carrying the elapsed milliseconds.
                          StateEventAggregator.Publish(new BulkTelemetryMetricMessage(
                              new[]
                              {
                                new TelemetryMetricMessage(
                                  "lea.consumeLicenseTimeMs",
                                  elapsedMilliseconds)
                              }));
                          break;
                        }
                      }
                    }),
          cancellationToken);
    }

    /// <summary>
    /// Activates up the specified activation keys.
    /// </summary>
    /// <param name="activationItems">
    /// The activation items whose keys are to be activated.
    /// </param>
    internal static async Task<STActivationResultWithMessage> ActivateStAsync(
      IReadOnlyCollection<STActivationItem> activationItems)
    {
      // Get only the keys to send to the server.
      var activationKeys = activationItems.Select(input => input.Key)
                                           .ToArray();
      // Only ConnectionException, ArgumentException and LicensingException are turned into result
      // objects; any other exception type propagates to the caller.
      try
      {
        // The call uses CancellationToken.None, so this activation cannot be cancelled once
        // started.
        var activationKeyInfos = await ActivationManager
                                        .ActivateAsync(activationKeys, CancellationToken.None)
                                        .ConfigureAwait(false);

        // Update the activation items with the current status.
        var keyLookup = activationItems.ToDictionary(input => input.Key);
        // Each returned key info is matched back to its item by exact key string (the dictionary
        // uses the default ordinal comparer); infos whose key is not among the items are ignored.
        foreach (var keyInfo in activationKeyInfos)
        {
          if (keyLookup.TryGetValue(keyInfo.ActivationKey, out var item))
          {
            item.UpdateActivationKeyInfo(keyInfo);
          }
        }
      }
      catch (ConnectionException ex)
      {
        Trace.Out().Error(ex);
        return STActivationResultWithMessage.CreateError(ex);
      }
      catch (ArgumentException ex)
      {
        Trace.Out().Error(ex);
        // Uses the localized text for RegistryKeyNull when one exists, otherwise formats the
        // generic server error resource with the error number.
        string text = ErrorNumber.RegistryKeyNull.ToLocalizedString()
                      ?? string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.ActivationServerError_1,
                            ErrorNumber.RegistryKeyNull);

        // The keys are appended so the user sees which ones failed, e.g. keys K1 and K2 give "text
        // (K1 | K2)"; with no keys the text stands alone.
        return new STActivationResultWithMessage(
          activationKeys.Length == 0
            ? text
            : string.Format(
                CultureInfo.CurrentCulture,
                "{0} ({1})",
                text,
                string.Join(" | ", activationKeys)),
          ErrorNumber.RegistryKeyNull,
          STLicensingConnectionError.None,
          activationKeys.AsReadOnlyCollection());
      }
      catch (LicensingException ex)
      {
        Trace.Out().Error(ex);

        // Unlike the connection case, licensing errors carry the list of submitted keys into the
        // result.
        return STActivationResultWithMessage.CreateError(ex, activationKeys.AsReadOnlyCollection());
      }

      // Reached only when the server call and item updates completed without a caught exception.
      return STActivationResultWithMessage.CreateSuccess();
    }

    /// <summary>
    /// Activates MELRERO using a base64 encoded response file at the specified
    /// <paramref name="filePath"/>.
    /// </summary>
    /// <param name="filePath">
    /// The file path to the response file.
    /// </param>
    internal static void ActivateSTOffline(string filePath)
    {
      ActivationManager.ActivateOffline(filePath);
    }

    /// <summary>
    /// Activates the trial period.
    /// </summary>
    internal static async Task<STActivationResultWithMessage> ActivateTrialAsync()
    {
      // Same error mapping as ActivateStAsync, minus the ArgumentException case, and not
      // cancellable because CancellationToken.None is passed.
      try
      {
        await ActivationManager.ActivateTrialAsync(CancellationToken.None)
                               .ConfigureAwait(false);
      }
      catch (ConnectionException ex)
      {
        Trace.Out().Error(ex);
        return STActivationResultWithMessage.CreateError(ex);
      }
      catch (LicensingException ex)
      {
        Trace.Out().Error(ex);

        // A trial has no activation keys, so an empty key list is attached to the error.
        return STActivationResultWithMessage.CreateError(ex, Array.Empty<string>());
      }

      return STActivationResultWithMessage.CreateSuccess();
    }

    /// <summary>
    /// Clears the saved data for both LEA and MELRERO.
    /// </summary>
    /// <param name="cancellationToken">
    /// The token to observe for cancellation.
    /// </param>
    internal static Task ClearDataAsync(CancellationToken cancellationToken)
    {
      // The activation-key data is cleared synchronously before the LEA clear starts, so an
      // exception here is thrown directly and the LEA data is left untouched.
      ActivationManager.ClearSTData();

      return ProtectLeaClient.ClearDataAsync(cancellationToken);
    }

    /// <summary>
    /// Gets the license type for the system.
    /// </summary>
    /// <returns>
    /// A <see cref="LicenseType"/> that indicates the license type currently
    /// applicable to the console.
    /// </returns>
    internal static LicenseType DeduceLicenseType()
    {
      return Licensing.DeduceLicenseType();
    }

    /// <summary>
    /// Finds the entitlements corresponding to the four primary SecurityManager
    /// products: the parents and children workgroup and enterprise products.
    /// </summary>
    /// <param name="entitlements">The set of entitlements to parse.</param>
    /// <returns>
    /// A <see cref="ValueTuple{Entitlement, Entitlement, Entitlement, Entitlement}"/>
    /// that represents the workgroup parent, workgroup child, enterprise parent, and
    /// enterprise child objects, respectively. These objects may be <c>null</c> if no
    /// entitlements were present for the correspond product and/or if they have no
    /// parent or child.
    /// </returns>
    internal static ValueTuple<Entitlement, Entitlement, Entitlement, Entitlement> FindEntitlements(
      IReadOnlyCollection<Entitlement> entitlements)
    {
      return ProtectLeaClient.FindEntitlements(entitlements);
    }

    /// <summary>
    /// Finds and returns all activation keys from within the specified text.
    /// </summary>
    /// <param name="text">The text to parse.</param>
    /// <returns>The set of activation keys found.</returns>
    internal static IReadOnlyCollection<string> FindKeys(string text)
    {
      // Passes STActivationKey.IsWellFormed as the filter, so only tidied lines that form a
      // well-formed key are kept.
      return FindKeys(text, STActivationKey.IsWellFormed);
    }

    /// <summary>
    /// Finds and returns all activation keys from within the specified text.
    /// </summary>
    /// <param name="text">The text to parse.</param>
    /// <param name="exclude">The function used to exclude a found key.</param>
    /// <returns>The set of activation keys found.</returns>
    internal static IReadOnlyCollection<string> FindKeys(
      string text,
      Func<string, bool> exclude)
    {
      // Only the predicate is checked here; text is split directly below.
      Argument.NotNull(exclude, nameof(exclude));

      // Keys are expected one per line or tab-separated; blank pieces from consecutive separators
      // such as "\r\n" are dropped.
      IEnumerable<string> split = text.Split(
        new[] { '\n', '\r', '\t' },
        StringSplitOptions.RemoveEmptyEntries);

      // The case-insensitive set together with the upper-casing below collapses keys that differ
      // only in case into one entry.
      HashSet<string> keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      // Despite the parameter name, Where keeps the tidied pieces for which the predicate returns
      // true and drops the rest.
      foreach (string include in split.Select(TidyPossibleKey).Where(exclude))
      {
        // For example the lines "ab-cd" and "AB CD" both tidy to a form that upper-cases to
        // "ABCD", giving a single key.
        keys.Add(include.ToUpperInvariant());
      }

      return keys.AsReadOnlyCollection();
    }

    /// <summary>
    /// Finds the licenses corresponding to the four primary SecurityManager
    /// products: the workgroup and enterprise base and child workstation
    /// licenses, respectively.
    /// </summary>
    /// <param name="licenses">The set of licenses to parse.</param>
    /// <returns>
    /// A <see cref="ValueTuple{ConsumedLicense,ConsumedLicense,ConsumedLicense,ConsumedLicense}"/>
    /// containing the workgroup base, workgroup child, enterprise base, and
    /// enterprise child objects, respectively. These objects may be
    /// <c>null</c> if no licenses were present for the corresponding product
    /// type.
    /// </returns>
    internal static ValueTuple<ConsumedLicense, ConsumedLicense, ConsumedLicense, ConsumedLicense> FindLicenses(
      IReadOnlyCollection<ConsumedLicense> licenses)
    {
      return ProtectLeaClient.FindLicenses(licenses);
    }

    /// <summary>
    /// Gets the combined consumption type for all LEA products.
    /// </summary>
    internal static LicenseConsumptionType GetLeaConsumptionType()
    {
      return LeaStorageStrategy.GetConsumptionType();
    }

    /// <summary>
    /// Gets the set of currently obtained entitlements.
    /// </summary>
    /// <param name="cancellationToken">
    /// The token to observe for cancellation.
    /// </param>
    /// <returns>
    /// The set of <see cref="Entitlement"/> objects that have previously been
    /// requested from the server.
    /// </returns>
    internal static async Task<IReadOnlyList<Entitlement>> GetLeaEntitlementsAsync(
      CancellationToken cancellationToken)
    {
      // The license consumption is the longest part of all the activation process on server side.
      // We want to get the duration from ILic to our code.
      Stopwatch stopwatchConsumeLicense = null;

      // The await is inside the using block, so the client is disposed only after the entitlement
      // request has completed or failed.
      using (LeaClient leaClient = await ProtectLeaClient
                                          .CreateAsync(cancellationToken)
                                          .ConfigureAwait(false))
      {
        // The two literal arguments are passed to the server call exactly as written and are not
        // interpreted here.
        return await leaClient.GetEntitlementInformationAsync(
                                     "Calvavex-ISec",
                                     "1.00",
                                     new SyncProgress<LicenseOperationStatus>(
                                       status =>
                                       {
                                         switch (status)
                                         {
                                           // Timing works as in ActivateLeaAsync, but keyed on the
                                           // entitlement-information statuses rather than the
                                           // consume statuses.
                                           case LicenseOperationStatus.GetEntitlementInformationCalling:
                                             stopwatchConsumeLicense = Stopwatch.StartNew();
                                             break;

                                           case LicenseOperationStatus.GetEntitlementInformationReceived:
                                           {
                                             // A received status without a preceding calling
                                             // status skips both the trace and the metric.
                                             if (stopwatchConsumeLicense == null)
                                             {
                                               return;
                                             }

                                             var elapsedMilliseconds
                                               = stopwatchConsumeLicense.ElapsedMilliseconds;
                                             Trace.Out()
                                               .Verbose(
                                                 "ILS consume license time {0} ms.",
                                                 elapsedMilliseconds);
                                             // Published under lea.getEntitlementsTimeMs, so it
                                             // stays separate from the consume-time metric even
                                             // though the trace text is shared.
                                             StateEventAggregator.Publish(
                                               new BulkTelemetryMetricMessage(
                                                 new[]
                                                 {
                                                   new TelemetryMetricMessage(
                                                     "lea.getEntitlementsTimeMs",
                                                     elapsedMilliseconds)
                                                 }));
                                             break;
                                           }
                                         }
                                       }),
                                     cancellationToken).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Gets the expired license status for LEA.
    /// </summary>
    /// <param name="licenseResults">The category license results to examine.</param>
    internal static ValueTuple<string, Operation> GetLeaNonExpiredLicenseStatus(
      CategorizedLicenseResults licenseResults)
    {
      // Joins the display names of the given licenses with ", " and substitutes the joined list
      // into the single placeholder of informationText, e.g. names A and B give the text with "A,
      // B" inserted.
      string buildLicenseDisplayString(
        IReadOnlyList<ConsumedLicense> licenses,
        string informationText)
      {
        var stringBuilder = new System.Text.StringBuilder();

        foreach (var license in licenses)
        {
          var licDisplayName = DataLocalizedResourceExtensions.GetLeaProductName(license.Name);
          // The separator is added only once something has been written, so a single license
          // yields just its name.
          if (stringBuilder.Length > 0)
          {
            stringBuilder.AppendFormat(
              CultureInfo.InvariantCulture,
              ", {0}",
              licDisplayName);
          }
          else
          {
            stringBuilder.Append(licDisplayName);
          }
        }

        return
          string.Format(CultureInfo.CurrentCulture, informationText, stringBuilder.ToString());
      }

      // The checks run in a fixed order: no bad licenses means full success, then the two
      // all-same-failure cases, then the mixed message.
      if (licenseResults.BadLicensesCount == 0)
      {
        // The license check-out has succeeded.
        return (
          string.Format(
            CultureInfo.CurrentCulture,
            Properties.Resources.ActivationComplete_1,
            Branded.ProductNameUnlicensedWithoutBrand),
          Operation.None);
      }

      // When every license lacks seats a single generic error replaces the per-license lists, e.g.
      // 3 licenses with 3 short of seats.
      if (licenseResults.InsufficientSeatsLicenses.Count
          == licenseResults.AllLicenses.Count)
      {
        // All licenses do not have enough seats.
        return (
          string.Format(
            CultureInfo.CurrentCulture,
            Properties.Resources.ErrorNoLicensesHaveEnoughSeats),
          Operation.Error);
      }

      // Likewise, when every license is in an error state, one generic message is shown instead of
      // a list.
      if (licenseResults.OtherErrorLicenses.Count
          == licenseResults.AllLicenses.Count)
      {
        // All licenses are in an error state.
        return (
          string.Format(
            CultureInfo.CurrentCulture,
            Properties.Resources.ErrorAllLicensesInErrorState),
          Operation.Error);
      }

      // We have the bad licenses but also the good licenses.
      string leaText = string.Format(
        CultureInfo.CurrentCulture,
        Properties.Resources.LeaActivationCompleteLimitedFunctionality_3,
        licenseResults.ExpiredLicenses.Count == 0
          ? string.Empty
          : buildLicenseDisplayString(
            licenseResults.ExpiredLicenses,
            Properties.Resources.TheFollowingHaveExpired_1),
        licenseResults.InsufficientSeatsLicenses.Count == 0
          ? string.Empty
          : buildLicenseDisplayString(
            licenseResults.InsufficientSeatsLicenses,
            Properties.Resources.TheFollowingDoNotHaveEnoughSeats_1),
        licenseResults.OtherErrorLicenses.Count == 0
          ? string.Empty
          : buildLicenseDisplayString(
            licenseResults.OtherErrorLicenses,
            Properties.Resources.TheFollowingAreInAnErrorState_1));

      // The mixed text is built first because both remaining outcomes use it; only the severity
      // differs, e.g. 2 bad out of 2 is Error while 1 bad out of 3 is Warning.
      if (licenseResults.BadLicensesCount == licenseResults.AllLicenses.Count)
      {
        // Only bad licenses.
        return (leaText, Operation.Error);
      }

      // Some bad licenses and some good ones.
      return (leaText, Operation.Warning);
    }

    /// <summary>
    /// Gets the expired license status for SC.
    /// </summary>
    /// <param name="activationItems">The set of activation items to examine.</param>
    internal static ValueTuple<string, Operation> GetSTNonExpiredLicenseStatus(
      IReadOnlyList<STActivationItem> activationItems)
    {
      // The flag is true when no item has a state other than Valid, which includes an empty list,
      // and then the full-success message is returned.
      bool hasNonlicensedText = activationItems.FirstOrDefault(item => item.ActivationState != STActivationState.Valid) == null;
      if (hasNonlicensedText)
      {
        return (
          string.Format(
            CultureInfo.CurrentCulture,
            Properties.Resources.ActivationComplete_1,
            Branded.ProductNameUnlicensedWithoutBrand),
          Operation.None);
      }

      // Any item that is not Valid downgrades the outcome to the limited-functionality warning.
      return (Properties.Resources.STActivationCompleteLimitedFunctionality, Operation.Warning);
    }

    /// <summary>
    /// Loads local cached LEA consumed licenses for all license products.
    /// </summary>
    /// <param name="cancellationToken">
    /// The token to observe for cancellation.
    /// </param>
    /// <returns>A <see cref="CategorizedLicenseResults"/> that represents the asynchronous
    /// operation.</returns>
    internal static async Task<CategorizedLicenseResults> LoadLocalLeaConsumedLicensesAsync(
      CancellationToken cancellationToken)
    {
      // A storage-only client reads the locally cached consumption; the await inside using keeps
      // it alive until loading completes.
      using (var leaClient = ProtectLeaClient.CreateStorageOnly())
      {
        return await leaClient.LoadLocalConsumedAsync(cancellationToken)
                              .ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Loads local cached LEA consumed licenses for all license products and separate into
    /// parent and child per license type.
    /// </summary>
    /// <param name="cancellationToken">
    /// The token to observe for cancellation.
    /// </param>
    /// <returns>A <see cref="ValueTuple{ConsumedLicense,ConsumedLicense,ConsumedLicense,ConsumedLicense}"/>
    /// containing the workgroup base, workgroup child, enterprise base, and
    /// enterprise child objects, respectively. These objects may be
    /// <c>null</c> if no licenses were present for the corresponding product
    /// type.</returns>
    internal static async Task<ValueTuple<ConsumedLicense, ConsumedLicense, ConsumedLicense, ConsumedLicense>>
      LoadLocalLeaConsumedLicensesSeparatedAsync(
        CancellationToken cancellationToken)
    {
      var licenseResults = await LoadLocalLeaConsumedLicensesAsync(cancellationToken)
                                 .ConfigureAwait(false);

      // Only AllLicenses is passed on, so the categorization from the local load is discarded and
      // the licenses are split by product instead.
      return FindLicenses(licenseResults.AllLicenses);
    }

    /// <summary>
    /// Refreshes the license subsystem.
    /// </summary>
    internal static void RefreshLicense()
    {
      Licensing.Refresh();
      // Marks the process exit code as success once the license subsystem has been refreshed.
      Environment.ExitCode = 0; // Success.
    }

    /// <summary>
    /// Selects the activation keys from local storage.
    /// </summary>
    /// <returns>An array of activation key information objects from the local storage.</returns>
    internal static ActivationKeyInfo[] SelectValidActivationKeyInfos()
    {
      // Keeps every stored key info whose error is anything other than KeyMissing, so keys with
      // other errors are still returned.
      return ActivationManager.FindActivationKeys()
                              .Where(info => info.Error != ErrorNumber.KeyMissing)
                              .ToArray();
    }

    /// <summary>
    /// Specifies the number of Access Control users to acquire during license
    /// consume operations.
    /// </summary>
    /// <param name="seatsToConsume">The number of seats to acquire.</param>
    internal static void SetAcSeatsToConsume(int seatsToConsume)
    {
      LeaStorageStrategy.SetAcSeatsToConsume(seatsToConsume);
    }

    /// <summary>
    /// Sets the consumption type for all LEA products.
    /// </summary>
    /// <param name="consumptionTypeType">Type type of consumption.</param>
    internal static void SetConsumptionType(LicenseConsumptionType consumptionTypeType)
    {
      LeaStorageStrategy.SetConsumptionType(consumptionTypeType);
    }

    /// <summary>
    /// Specifies the number of enterprise features we are entitled to create server nodes in
    /// when consuming licenses. See: the base product when there is no licensed consumption
    /// or the child product when there is licensed consumption.
    /// </summary>
    /// <param name="seatsToConsume">The number of seats to acquire.</param>
    internal static void SetServerSeatsToConsume(int seatsToConsume)
    {
      LeaStorageStrategy.SetServerSeatsToConsume(seatsToConsume);
    }

    /// <summary>
    /// Specifies the number of workgroup features we are entitled to create server nodes in
    /// when consuming licenses. See: the base product when there is no licensed consumption
    /// or the child product when there is licensed consumption.
    /// </summary>
    /// <param name="seatsToConsume">The number of seats to acquire.</param>
    internal static void SetWorkstationSeatsToConsume(int seatsToConsume)
    {
      LeaStorageStrategy.SetWorkstationSeatsToConsume(seatsToConsume);
    }

    /// <summary>
    /// Tidies a possible activation key.
    /// </summary>
    /// <param name="text">The text to tidy.</param>
    internal static string TidyPossibleKey(string text)
    {
      // Null or empty input becomes an empty string, so callers never receive null.
      if (string.IsNullOrEmpty(text))
      {
        return string.Empty;
      }

      // Remove hyphen characters and spaces that people left in.
      text = text.Replace(" ", string.Empty);
      // For example " ab-cd-ef " becomes "abcdef"; only spaces and hyphens are removed, and case
      // is left unchanged.
      text = text.Replace("-", string.Empty);

      return text;
    }

    /// <summary>
    /// Updates the registration database.
    /// </summary>
    /// <param name="cancellationToken">
    /// The token to observe for cancellation.
    /// </param>
    internal static async Task<bool> UpdateRegistrationAsync(
      CancellationToken cancellationToken)
    {
      // Each attempt repeats all three steps from the start; there is no delay between attempts.
      for (var attempt = 0;
           attempt < MaxRetryAttempts;
           attempt++)
      {
        // Only UserViewableException triggers a retry; cancellation or any other exception ends
        // the loop and propagates.
        try
        {
          // It is very important CloudEnrollmentController.TryReregister is called before or AFTER
          // the services refresh (not in between).

          // Updates the registration information into the database.
          await DeploymentSeats.ApplyLicenseAsync(cancellationToken)
                               .ConfigureAwait(false);

          // Notify the services of the change.
          await RefreshServiceAsync()
               .ConfigureAwait(false);

          // Notify cloud enrollment service who it should talk to.
          await RefreshCloudAsync(cancellationToken)
               .ConfigureAwait(false);

          // The two refresh helpers trap their own UserViewableException, so in practice a retry
          // is caused by a failure in ApplyLicenseAsync.
          return true;
        }
        catch (UserViewableException ex)
        {
          // The failure is only traced; the user learns of it through the false result after the
          // last attempt.
          Trace.Out().Error(
            ex,
            "Unable to commit the license activation to the database.");
          // Continue on and retry...
        }
      }

      // Reached after three consecutive failed attempts.
      return false;
    }

    private static async Task RefreshCloudAsync(
      CancellationToken cancellationToken)
    {
      try
      {
        // EsuPrivateCloudController must be called before or AFTER AdministrationServiceController.StartNotifyConfigurationChangedAsync
        // note: it will talk to the services so it must be after the services notification.
        Trace.Out().Information("CloudEnrollmentController.TryReregister.");
        // Re-registration runs after the services have been notified, as the step order in
        // UpdateRegistrationAsync requires.
        await CloudEnrollmentController.TryReregisterAsync(cancellationToken)
          .ConfigureAwait(false);
      }
      catch (UserViewableException ex)
      {
        // A failed re-registration is traced but not rethrown, so it never causes the activation
        // commit to be retried or reported as failed.
        Trace.Out().Error(ex, "CloudEnrollmentController.TryReregister failed.");
      }
    }

    private static async Task RefreshServiceAsync()
    {
      try
      {
        Trace.Out().Information(
          "StartNotifyConfigurationChanged");
        // The service notification is not passed the cancellation token, so it cannot be cancelled
        // from here.
        await AdministrationServiceController.StartNotifyConfigurationChangedAsync()
          .ConfigureAwait(false);
      }
      catch (UserViewableException ex)
      {
        // As with the cloud step, a failure here is traced and swallowed so the commit still
        // counts as successful.
        Trace.Out().Error(ex, $"{nameof(AdministrationServiceController)}.{nameof(AdministrationServiceController.StartNotifyConfigurationChangedAsync)} failed.");
      }
    }
  }
}
