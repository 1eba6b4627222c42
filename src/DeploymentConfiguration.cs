/*
 * Gathers build flags and licence state into static members that the rest of the program reads.
 * Paid combines FreeUpgradedToPaid and QualifiedForFreeUpgradeToPaid, and Free is its negation.
 * GetAppLicenseType checks these in a fixed order before Trial, which asks the marketplace
 * service. Industrial is fixed on first read and feeds both FreeUpgradedToPaid and ApplicationId.
 * With the values as written, Paid is false, so Free is true and GetAppLicenseType returns Free at
 * its first check.
 */
using Calcium;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Licensing;

internal class DeploymentConfiguration
{
    /// <summary>
    /// Volatile so a value written on one thread is seen by reads on other threads;
    /// FreeUpgradedToPaid is the only member that sets it.
    /// </summary>
    private static volatile bool freeUpgradedToPaidCachedValue;
    internal static readonly bool EnableCloud = false;
    internal static bool BetaConfiguration = false;
    internal static readonly int UsageCountBeforeAds = 15;
    internal static readonly int UsageCountBeforeGatheringDemographics = 13;
    private static bool? trial;

    internal const bool PaidConfiguration = false;

    internal const bool BetaOrDebug = false;

    public static string NewVersionDialogId
    {
        get
        {
            return "NewInVersion2.43";
        }
    }

    public static string AdAppId
    {
        get
        {
            return "YOUR_AD_APP_ID";
        }
    }

    public static string AdUnitId
    {
        get
        {
            return "YOUR_AD_UNIT_ID";
        }
    }

    internal static bool ShowAdsInHtmlApps
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Ads show only after more than 20 runs and while not paid; for example, a RunCount of 21 with
    /// Paid false gives true, while a RunCount of 20 gives false.
    /// </summary>
    internal static bool ShowAdsInApp
        => AppSettings.Instance.RunCount > 20 && !Paid;

    internal static bool Paid => FreeUpgradedToPaid || QualifiedForFreeUpgradeToPaid;
    static bool industrial;
    static bool industrialDefined;

    private static bool IsEnterpriseLicensed() => AppSettings.Instance.EnterpriseSettings.Licensed;

    private static bool debuggerIsOrWasAttached = false;

    /// <summary>
    /// Industrial short-circuits to false; otherwise a cached true is returned, and failing that
    /// the block below stores false and returns it.
    /// </summary>
    internal static bool FreeUpgradedToPaid
    {
        get
        {
            if (Industrial)
            {
                return false;
            }

            if (freeUpgradedToPaidCachedValue)
            {
                return true;
            }

            var result = true;

            if (result)
            {
                result = false;
                freeUpgradedToPaidCachedValue = result;
            }

            return result;
        }
    }

    internal static bool QualifiedForFreeUpgradeToPaid
    {
        get
        {
            return false;
        }
    }

    internal static AppLicenseType GetAppLicenseType()
    {
        if (Free)
        {
            return AppLicenseType.Free;
        }

        if (FreeUpgradedToPaid)
        {
            return AppLicenseType.FreeUpgradedToPaid;
        }

        if (QualifiedForFreeUpgradeToPaid)
        {
            return AppLicenseType.QualifiedForFreeUpgradeToPaid;
        }

        if (Trial)
        {
            return AppLicenseType.Trial;
        }

        return AppLicenseType.Paid;
    }

    internal static bool Free => !Paid;

    /// <summary>
    /// Queries the marketplace service on every read instead of reusing the stored trial field.
    /// </summary>
    internal static bool Trial
    {
        get
        {
            var marketplaceService = Dependency.Resolve<IMarketplaceService>();
            trial = marketplaceService.Trial;
            return trial.Value;
        }
    }

    static bool GetDummyTrue()
    {
        return true;
    }


    /// <summary>
    /// Initialised on first read; industrialDefined records that the default of false has been set.
    /// </summary>
    internal static bool Industrial
    {
        get
        {
            if (!industrialDefined)
            {
                industrial = false;
                industrialDefined = true;
            }

            return industrial;
        }
    }

    /// <summary>
    /// Industrial takes precedence over BetaConfiguration; with both false, as written, the result
    /// is 1.
    /// </summary>
    internal static short ApplicationId
    {
        get
        {
            if (Industrial)
            {
                return 8;
            }
            else if (BetaConfiguration)
            {
                return 3;
            }
            else
            {
                return 1;
            }
        }
    }

    internal static string PaidAppProductId => EncryptedStrings.PaidAppProductId;

    public static bool DebugBuild => false;

    public static bool GoogleCustomSearchEnabled => false;

    public static bool DebuggerIsOrWasAttached
    {
        get
        {
            if (debuggerIsOrWasAttached) // once set, always set until app restart
            {
                return true;
            }

            // Samples the debugger on each read until it first reports attached, after which the
            // check above returns true without sampling again.
            debuggerIsOrWasAttached = System.Diagnostics.Debugger.IsAttached;
            return debuggerIsOrWasAttached;
        }
    }
}
