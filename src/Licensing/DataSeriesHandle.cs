namespace j;

/// <summary>
/// The licence tier that LicenseState stores.
/// </summary>
internal enum DataSeriesHandle
{
	Trial_Days
}
