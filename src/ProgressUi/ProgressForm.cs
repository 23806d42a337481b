/*
 * Declares a Windows Forms window that holds a progress bar field, along with static helpers for
 * form and control settings. The instance constructor calls InitializeComponent, which adds
 * nothing, so components and progressBar1 stay null and the form opens with no controls. The
 * static constructor runs Bootstrapper.aqz and then InitializeLayout, once, before the type is
 * first used. The static setters take their target as object and do not change it, and the query
 * helpers return fixed values.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using c;

namespace ProgressUi;

internal class ProgressForm : Form
{
	private object components;

	/// <summary>
	/// Typed as object, so callers must cast it to reach ProgressBar members. It stays null because
	/// InitializeComponent does not create it.
	/// </summary>
	public object progressBar1;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ProgressForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Only forwards to Form.Dispose. The components field stays null, so this form has nothing of
	/// its own to release.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ProgressForm()
	{
		Bootstrapper.aqz();
		InitializeLayout();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeDisplay()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void HandleMessage(object message)
	{
	}

	/// <summary>
	/// IsCancelled and IsComplete both return true on every call, so a wait on either one ends at
	/// its first check.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsCancelled()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsComplete()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void UpdateProgress(object control)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetControlEnabled(object control, bool value)
	{
	}

	/// <summary>
	/// Returns default(RuntimeTypeHandle) for any token, and ResolveType returns null for any
	/// handle, so chaining the two yields null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static RuntimeTypeHandle ResolveTypeHandle(int token)
	{
		return default(RuntimeTypeHandle);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Type ResolveType(RuntimeTypeHandle handle)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AttachControl(object control)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetDock(object control, DockStyle value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetLocation(object control, Point value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetDataSource(object control, object value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetSize(object control, Size value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetColumnIndex(object control, int value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetRowIndex(object control, int value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetMinimumSize(object control, Size value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetMaximumSize(object control, Size value)
	{
	}

	/// <summary>
	/// GetChildControl and FindControl return null for every input, so check the result before
	/// using it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetChildControl(object control)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddChildControl(object control, object child)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetBorderStyle(object form, FormBorderStyle value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object FindControl(object control, object key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddControlHandler(object control, object handler)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void RemoveControlHandler(object control, object handler)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetStartPosition(object form, FormStartPosition value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetIcon(object form, object icon)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetShowInTaskbar(object form, bool value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetTopMost(object form, bool value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeLayout()
	{
	}
}
