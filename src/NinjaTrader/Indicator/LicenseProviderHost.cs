using System;
using System.ComponentModel;

namespace NinjaTrader.Indicator
{
    /// <summary>
    /// Licence provider of the indicators. It grants no licence, so LicenseManager.Validate
    /// refuses every indicator that names it.
    /// </summary>
    public class LicenseProviderHost : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
