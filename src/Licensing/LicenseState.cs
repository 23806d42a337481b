/*
 * Holds process-wide licensing and status state in static fields that are exposed through getter
 * and setter pairs, and sets the starting values once in the static constructor. That constructor
 * calls Bootstrapper.aqz, LoadSettings and PrepareState, then branches on HasValidLicense and
 * IsClockValid. With both true, it clears the flags and counters, sets maxRetries to 1, fills
 * statusText and label from Bootstrapper.aqp, and gives payload an empty array. Object-typed
 * fields are read back through as-casts, so a value of the wrong type reads as null, while
 * GetStartTime unboxes and needs SetStartTime to have run first. The register and unregister
 * methods are synchronized on the type, and the other helpers return fixed values or wrap
 * enumerator and disposal calls.
 */
using System;
using System.Collections;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using c;
using j;

namespace Licensing;

/// <summary>
/// The constructor is private and every member is static, so no instance is ever created and all
/// callers share one copy of this state.
/// </summary>
internal class LicenseState
{
	/// <summary>
	/// The six flags below start false, and the static constructor sets each of them to false again
	/// when HasValidLicense passes.
	/// </summary>
	private static bool enabled;

	private static bool visible;

	private static bool active;

	private static bool running;

	private static bool ready;

	private static bool paused;

	private static int retryCount;

	private static int attemptCount;

	/// <summary>
	/// Stored as object and read through an as string cast, so a non-string passed to SetStatusText
	/// reads back as null; label works the same way.
	/// </summary>
	private static object statusText;

	private static object label;

	/// <summary>
	/// Set to 1 on the static constructor's licensed path, where timeout and interval keep their
	/// default of 0; only the final block sets timeout to 0 and interval to 1.
	/// </summary>
	private static int maxRetries;

	private static int timeout;

	private static int interval;

	/// <summary>
	/// Keeps the enum's default value unless the static constructor reaches its final block, which
	/// sets Trial_Days.
	/// </summary>
	private static DataSeriesHandle tier;

	/// <summary>
	/// Has no accessor and is written only by the static constructor through ReadServerTime;
	/// otherwise it stays at default(DateTime).
	/// </summary>
	private static DateTime expiryDate;

	/// <summary>
	/// Gets a new SortedList only on the static constructor's paths that set an expiry; otherwise
	/// it stays null.
	/// </summary>
	private static object entries;

	private static object payload;

	/// <summary>
	/// Holds a boxed DateTime and is null until SetStartTime runs.
	/// </summary>
	private static object startTime;

	private static object cache;

	private static object stateTag;

	private static object stateData;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ResetState()
	{
	}

	/// <summary>
	/// Synchronized on a static method takes the lock on the LicenseState type object, so this and
	/// the other synchronized register and unregister methods cannot run at the same time on
	/// different threads.
	/// </summary>
	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public static void RegisterWatcher(object handler)
	{
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public static void UnregisterWatcher(object handler)
	{
	}

	/// <summary>
	/// Returns null, so callers have to cope with having no key.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetLicenseKey()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	[SpecialName]
	public static void RegisterListener(object handler)
	{
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public static void UnregisterListener(object handler)
	{
	}

	/// <summary>
	/// Returns true for any pair of arguments, including two nulls or two unrelated objects.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsSameTarget(object first, object second)
	{
		return true;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public static void RegisterHook(object handler)
	{
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public static void UnregisterHook(object handler)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void NotifyChange(object sender)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	[SpecialName]
	public static void RegisterObserver(object handler)
	{
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public static void UnregisterObserver(object handler)
	{
	}

	/// <summary>
	/// Returns true for every item, so any filter built on it lets everything through to
	/// ProcessItem.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool CanHandle(object item)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ProcessItem(object item)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static bool IsEnabled()
	{
		return LicenseState.enabled;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetEnabled(bool value)
	{
		LicenseState.enabled = value;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetStatusText()
	{
		return LicenseState.statusText as string;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetStatusText(object value)
	{
		LicenseState.statusText = value;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetLabel()
	{
		return LicenseState.label as string;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void SetLabel(object value)
	{
		LicenseState.label = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static bool IsVisible()
	{
		return LicenseState.visible;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void SetVisible(bool value)
	{
		LicenseState.visible = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static bool IsActive()
	{
		return LicenseState.active;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetActive(bool value)
	{
		LicenseState.active = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static bool IsRunning()
	{
		return LicenseState.running;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void SetRunning(bool value)
	{
		LicenseState.running = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static bool IsReady()
	{
		return LicenseState.ready;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetReady(bool value)
	{
		LicenseState.ready = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static bool IsPaused()
	{
		return LicenseState.paused;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void SetPaused(bool value)
	{
		LicenseState.paused = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static int GetRetryCount()
	{
		return LicenseState.retryCount;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetRetryCount(int value)
	{
		LicenseState.retryCount = value;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetAttemptCount()
	{
		return LicenseState.attemptCount;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetAttemptCount(int value)
	{
		LicenseState.attemptCount = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static int GetMaxRetries()
	{
		return LicenseState.maxRetries;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetMaxRetries(int value)
	{
		LicenseState.maxRetries = value;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetTimeout()
	{
		return LicenseState.timeout;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void SetTimeout(int value)
	{
		LicenseState.timeout = value;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetInterval()
	{
		return LicenseState.interval;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void SetInterval(int value)
	{
		LicenseState.interval = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static DataSeriesHandle GetTier()
	{
		return LicenseState.tier;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void SetTier(DataSeriesHandle value)
	{
		LicenseState.tier = value;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static byte[] GetPayload()
	{
		// Returns an empty array after the static constructor; after SetPayload is given anything
		// that is not a byte[], it returns null.
		return LicenseState.payload as byte[];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void SetPayload(object value)
	{
		LicenseState.payload = value;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DateTime GetStartTime()
	{
		// Unboxing null throws NullReferenceException, so SetStartTime must run before this is
		// read; a stored value of another type throws InvalidCastException.
		return (DateTime)LicenseState.startTime;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetStartTime(DateTime value)
	{
		LicenseState.startTime = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static SortedList GetCache()
	{
		// Returns null until SetCache is given a SortedList, and also when it is given any other
		// type.
		return LicenseState.cache as SortedList;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetCache(object value)
	{
		LicenseState.cache = value;
	}

	/// <summary>
	/// CreateRecord ignores the four flags and returns a new StringBuilder with no content, so the
	/// result is a zero-length string whatever the arguments are.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string BuildStatusLine(bool first, bool second, bool third, bool fourth)
	{
		// The cast requires CreateRecord to return a StringBuilder, and any other type would throw
		// InvalidCastException here.
		StringBuilder stringBuilder = (StringBuilder)LicenseState.CreateRecord(first, second, third, fourth);
		return stringBuilder.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private LicenseState()
	{
	}

	/// <summary>
	/// Runs once, before the first use of any LicenseState member. An exception thrown here
	/// surfaces as TypeInitializationException and leaves the type unusable for the rest of the
	/// process.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static LicenseState()
	{
		Bootstrapper.aqz();
		LicenseState.LoadSettings();
		LicenseState.PrepareState();
		// Taken when the license check fails. It sets the expiry 14 days ahead, an empty entry
		// list and an empty payload, then returns, and the flags keep their false defaults.
		if (!LicenseState.HasValidLicense())
		{
			LicenseState.expiryDate = LicenseState.ReadServerTime();
			LicenseState.entries = new SortedList();
			LicenseState.payload = new byte[0];
			return;
		}
		// With a valid license, every flag and counter is reset, and both text fields get the same
		// Bootstrapper.aqp(12822) result.
		if (LicenseState.HasValidLicense())
		{
			LicenseState.enabled = false;
			LicenseState.visible = false;
			LicenseState.active = false;
			LicenseState.running = false;
			LicenseState.ready = false;
			LicenseState.paused = false;
			LicenseState.retryCount = 0;
			LicenseState.attemptCount = 0;
			LicenseState.statusText = Bootstrapper.aqp(12822);
			LicenseState.label = Bootstrapper.aqp(12822);
			LicenseState.maxRetries = 1;
			// When the clock check also passes, only payload is set before returning, so timeout,
			// interval, tier, expiryDate and entries keep their default values.
			if (LicenseState.IsClockValid())
			{
				LicenseState.payload = new byte[0];
				return;
			}
		}
		// Reached when the license passes but the clock check fails. The state drops to the
		// Trial_Days tier, with interval 1 and a new 14-day expiry.
		LicenseState.timeout = 0;
		LicenseState.interval = 1;
		LicenseState.tier = DataSeriesHandle.Trial_Days;
		LicenseState.expiryDate = LicenseState.ReadServerTime();
		LicenseState.entries = new SortedList();
		LicenseState.payload = new byte[0];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static DateTime ReadServerTime()
	{
		// Reads the local clock. Date drops the time of day before 14 days are added, so a call at
		// 18:30 on the 1st yields midnight at the start of the 15th.
		return DateTime.Now.Date.AddDays(14.0);
	}

	/// <summary>
	/// Its result chooses the static constructor's path: true skips the first block and enters the
	/// second.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool HasValidLicense()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsClockValid()
	{
		return true;
	}

	/// <summary>
	/// Casts to ManagementObjectEnumerator and returns its Current item, so any other type throws
	/// InvalidCastException. Call IsValidEntry first so that the enumerator is positioned on an
	/// item.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object MergeValues(object enumerator, object context)
	{
		return ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).Current;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object CombineValues(object value, object context)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object CreateDefault()
	{
		return null;
	}

	/// <summary>
	/// Returns true for any two arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool AreEqual(object first, object second)
	{
		return true;
	}

	/// <summary>
	/// Advances the enumerator and reports whether an item is there. In a loop it pairs with
	/// MergeValues: advance first, then read Current.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsValidEntry(object enumerator)
	{
		return ((System.Collections.IEnumerator)enumerator).MoveNext();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static long GetSizeBytes(object enumerator)
	{
		return 0L;
	}

	/// <summary>
	/// Returns 0 for any list, key and start position.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int FindIndex(object list, object key, int start, int value)
	{
		return 0;
	}

	/// <summary>
	/// The entry must implement IDisposable, or the cast throws InvalidCastException before Dispose
	/// is called.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ClearEntry(object entry)
	{
		((System.IDisposable)entry).Dispose();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ReleaseEntry(object entry)
	{
	}

	/// <summary>
	/// The four flags do not affect the result, which is always a new, empty StringBuilder.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object CreateRecord(bool first, bool second, bool third, bool fourth)
	{
		return new StringBuilder();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void PrepareState()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void StoreValue(object value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void LoadSettings()
	{
	}
}
