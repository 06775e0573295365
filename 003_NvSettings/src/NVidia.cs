using System;
using System.Runtime.InteropServices;

namespace NvSettings
{
/// <summary>
/// Its Dispose(bool) hook releases nothing, so subclasses must override it to free resources.
/// </summary>
public class NVidia : IDisposable
{
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		// Dispose(true) has already run, so the runtime skips finalizing this object.
		GC.SuppressFinalize(this);
	}
}
} // namespace NvSettings
