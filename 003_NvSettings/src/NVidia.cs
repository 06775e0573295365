using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace NvSettings
{
/// <summary>
/// Its Dispose(bool) hook releases nothing, so subclasses must override it to free resources.
/// </summary>
public class NVidia : IDisposable
{
	// The driver setting behind the "preferred graphics processor" choice, and its value for the
	// high-performance NVIDIA processor.
	private const uint SHIM_MCCOMPAT_ID = 0x10F9DC80;
	private const uint SHIM_MCCOMPAT_ENABLE = 0x00000001;
	private const uint NVDRS_DWORD_TYPE = 0;

	private static string ProgramName
	{
		get { return Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName); }
	}

	/// <summary>
	/// Returns 0 when a display is driven by an NVIDIA adapter, with that display's name in
	/// display; otherwise the NVAPI status that stopped the search.
	/// </summary>
	public static int IsNVDisplay(out string display)
	{
		display = null;
		IntPtr handle = IntPtr.Zero;
		_NvAPI_Status status = NvApi.NvAPI_Initialize();
		if (status == 0)
		{
			status = NvApi.NvAPI_EnumNvidiaDisplayHandle(0, out handle);
		}
		if (status == 0)
		{
			StringBuilder name = new StringBuilder(64);
			status = NvApi.NvAPI_GetAssociatedNvidiaDisplayName(handle, name);
			display = name.ToString();
		}
		return (int)status;
	}

	/// <summary>
	/// Reads the graphics processor set for this program: 0 when it is the high-performance NVIDIA
	/// processor, 1 when it is not set so, and the negative NVAPI status when the settings cannot
	/// be read.
	/// </summary>
	public static int GetNVIDIA()
	{
		IntPtr session;
		_NvAPI_Status status = OpenSettings(out session);
		if (status != 0)
		{
			return (int)status;
		}
		NVDRS_APPLICATION application = new NVDRS_APPLICATION { version = Version<NVDRS_APPLICATION>() };
		IntPtr profile;
		status = NvApi.NvAPI_DRS_FindApplicationByName(session, ProgramName, out profile, ref application);
		NVDRS_SETTING setting = new NVDRS_SETTING { version = Version<NVDRS_SETTING>() };
		if (status == 0)
		{
			status = NvApi.NvAPI_DRS_GetSetting(session, profile, SHIM_MCCOMPAT_ID, ref setting);
		}
		NvApi.NvAPI_DRS_DestroySession(session);
		if (status == _NvAPI_Status.NVAPI_EXECUTABLE_NOT_FOUND || status == _NvAPI_Status.NVAPI_SETTING_NOT_FOUND)
		{
			return 1;
		}
		if (status != 0)
		{
			return (int)status;
		}
		return setting.u32CurrentValue == SHIM_MCCOMPAT_ENABLE ? 0 : 1;
	}

	/// <summary>
	/// Sets the high-performance NVIDIA processor for this program, in a profile of its own when it
	/// has none, and saves the settings: 0 on success, else the NVAPI status.
	/// </summary>
	public static unsafe int SetNVHighPerformance()
	{
		IntPtr session;
		_NvAPI_Status status = OpenSettings(out session);
		if (status != 0)
		{
			return (int)status;
		}
		string name = ProgramName;
		NVDRS_APPLICATION application = new NVDRS_APPLICATION { version = Version<NVDRS_APPLICATION>() };
		IntPtr profile;
		status = NvApi.NvAPI_DRS_FindApplicationByName(session, name, out profile, ref application);
		if (status == _NvAPI_Status.NVAPI_EXECUTABLE_NOT_FOUND)
		{
			NVDRS_PROFILE profileInfo = new NVDRS_PROFILE { version = Version<NVDRS_PROFILE>() };
			Copy(name, profileInfo.profileName);
			status = NvApi.NvAPI_DRS_CreateProfile(session, ref profileInfo, out profile);
			if (status == 0)
			{
				application = new NVDRS_APPLICATION { version = Version<NVDRS_APPLICATION>() };
				Copy(name, application.appName);
				status = NvApi.NvAPI_DRS_CreateApplication(session, profile, ref application);
			}
		}
		if (status == 0)
		{
			NVDRS_SETTING setting = new NVDRS_SETTING { version = Version<NVDRS_SETTING>(), settingId = SHIM_MCCOMPAT_ID, settingType = NVDRS_DWORD_TYPE, u32CurrentValue = SHIM_MCCOMPAT_ENABLE };
			status = NvApi.NvAPI_DRS_SetSetting(session, profile, ref setting);
		}
		if (status == 0)
		{
			status = NvApi.NvAPI_DRS_SaveSettings(session);
		}
		NvApi.NvAPI_DRS_DestroySession(session);
		return (int)status;
	}

	private static _NvAPI_Status OpenSettings(out IntPtr session)
	{
		session = IntPtr.Zero;
		_NvAPI_Status status = NvApi.NvAPI_Initialize();
		if (status == 0)
		{
			status = NvApi.NvAPI_DRS_CreateSession(out session);
		}
		if (status == 0)
		{
			status = NvApi.NvAPI_DRS_LoadSettings(session);
			if (status != 0)
			{
				NvApi.NvAPI_DRS_DestroySession(session);
			}
		}
		return status;
	}

	private static uint Version<T>()
	{
		return (uint)(Marshal.SizeOf(typeof(T)) | (1 << 16));
	}

	private static unsafe void Copy(string text, char* destination)
	{
		for (int i = 0; i < text.Length && i < 2047; i++)
		{
			destination[i] = text[i];
		}
	}

	protected virtual void Dispose(bool disposing)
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
