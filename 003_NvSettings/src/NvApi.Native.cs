/*
 * Binds driver functions at run time. Each wrapper passes its function ID and a lambda to Call<T>.
 * Call<T> asks the library for the address, wraps it in a delegate of the matching signature and
 * runs the lambda on it, so a missing library or function comes back as an _NvAPI_Status instead
 * of an exception. Wrappers with ref or out parameters route them through locals and copy results
 * back, because a lambda cannot capture those parameters. The session handle from
 * NvAPI_DRS_CreateSession is what every other DRS wrapper takes, and TranslateCall turns any
 * returned status into a message.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NvSettings
{
/// <summary>
/// The driver's functions. The NVAPI library exports only nvapi_QueryInterface, which hands out
/// each function's address by its ID; a missing library reads as NVAPI_LIBRARY_NOT_FOUND and a
/// function the driver does not hand out as NVAPI_NO_IMPLEMENTATION.
/// </summary>
public unsafe partial class NvApi
{
	[DllImport("nvapi64.dll", EntryPoint = "nvapi_QueryInterface", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr QueryInterface64(uint id);

	[DllImport("nvapi.dll", EntryPoint = "nvapi_QueryInterface", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr QueryInterface32(uint id);

	/// <summary>
	/// Each delegate mirrors one native signature with the cdecl convention of the exports; the
	/// delegate chosen for an ID must line up with that function's parameters, or the call passes
	/// the wrong arguments.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status NoArgument();
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status HandleArgument(IntPtr handle);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status HandleFloat(IntPtr handle, float value);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status HandleInt(IntPtr handle, int value);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status HandleByte(IntPtr handle, byte value);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status HandleTwoLongs(IntPtr handle, ulong first, ulong second);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status IntArgument(int value);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status TwoInts(int first, int second);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status TwoIntsPointer(int first, int second, IntPtr value);
	/// <summary>
	/// The handle the driver writes is received through the out parameter.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status EnumHandle(uint index, out IntPtr handle);
	/// <summary>
	/// The driver writes the name into the StringBuilder's buffer, so the caller sets its capacity
	/// before the call.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status HandleName(IntPtr handle, StringBuilder name);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status CreateSession(out IntPtr session);
	/// <summary>
	/// CharSet.Unicode marshals appName as a UTF-16 string, the same character width as the fixed
	/// char buffers in NVDRS_APPLICATION.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate _NvAPI_Status FindApplication(IntPtr session, string appName, out IntPtr profile, ref NVDRS_APPLICATION application);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status CreateProfile(IntPtr session, ref NVDRS_PROFILE profileInfo, out IntPtr profile);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status CreateApplication(IntPtr session, IntPtr profile, ref NVDRS_APPLICATION application);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status GetSetting(IntPtr session, IntPtr profile, uint settingId, ref NVDRS_SETTING setting);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate _NvAPI_Status SetSetting(IntPtr session, IntPtr profile, ref NVDRS_SETTING setting);

	/// <summary>
	/// The address is looked up again on every call and nothing is cached. Only the loading and
	/// lookup step is guarded; an exception thrown inside invoke reaches the caller.
	/// </summary>
	private static _NvAPI_Status Call<T>(uint id, Func<T, _NvAPI_Status> invoke) where T : class
	{
		IntPtr address;
		try
		{
			// IntPtr.Size is 8 in a 64-bit process, so a 64-bit host loads nvapi64.dll and a
			// 32-bit host loads nvapi.dll; both imports name the same export.
			address = IntPtr.Size == 8 ? QueryInterface64(id) : QueryInterface32(id);
		}
		catch (DllNotFoundException)
		{
			return _NvAPI_Status.NVAPI_LIBRARY_NOT_FOUND;
		}
		catch (EntryPointNotFoundException)
		{
			// Raised when the DLL loads but has no nvapi_QueryInterface export; reported with the
			// same status as a missing DLL.
			return _NvAPI_Status.NVAPI_LIBRARY_NOT_FOUND;
		}
		// Marshal.GetDelegateForFunctionPointer throws on a zero pointer, so this check has to
		// come before the delegate is built.
		if (address == IntPtr.Zero)
		{
			return _NvAPI_Status.NVAPI_NO_IMPLEMENTATION;
		}
		// GetDelegateForFunctionPointer returns a plain Delegate; the cast goes through object
		// because T is constrained only to class.
		return invoke((T)(object)Marshal.GetDelegateForFunctionPointer(address, typeof(T)));
	}

	/// <summary>
	/// Shared by every function whose only argument is a handle or session pointer.
	/// </summary>
	private static _NvAPI_Status CallHandle(uint id, IntPtr handle)
	{
		return Call<HandleArgument>(id, f => f(handle));
	}

	/// <summary>
	/// Enum and uint arguments go through here as int, so the value keeps its bits: a uint quality
	/// of 85 arrives as 85.
	/// </summary>
	private static _NvAPI_Status CallHandleInt(uint id, IntPtr handle, int value)
	{
		return Call<HandleInt>(id, f => f(handle, value));
	}

	/// <summary>
	/// The other wrappers rely on this succeeding first; otherwise the driver answers
	/// NVAPI_API_NOT_INITIALIZED.
	/// </summary>
	internal static _NvAPI_Status NvAPI_Initialize() { return Call<NoArgument>(0x0150e828, f => f()); }

	private static _NvAPI_Status NvAPI_Stereo_CreateConfigurationProfileRegistryKey(_NV_StereoRegistryProfileType type) { return Call<IntArgument>(0xbe7692ec, f => f((int)type)); }
	private static _NvAPI_Status NvAPI_Stereo_DeleteConfigurationProfileRegistryKey(_NV_StereoRegistryProfileType type) { return Call<IntArgument>(0xf117b834, f => f((int)type)); }
	/// <summary>
	/// The void* is turned into an IntPtr before the lambda so the closure captures an IntPtr. The
	/// value it points to must stay valid until Call returns.
	/// </summary>
	private static _NvAPI_Status NvAPI_Stereo_SetConfigurationProfileValue(_NV_StereoRegistryProfileType type, _NV_StereoRegistryID id, void* value) { IntPtr pointer = (IntPtr)value; return Call<TwoIntsPointer>(0x24409f48, f => f((int)type, (int)id, pointer)); }
	private static _NvAPI_Status NvAPI_Stereo_DeleteConfigurationProfileValue(_NV_StereoRegistryProfileType type, _NV_StereoRegistryID id) { return Call<TwoInts>(0x49bceecf, f => f((int)type, (int)id)); }
	private static _NvAPI_Status NvAPI_Stereo_Enable() { return Call<NoArgument>(0x239c4545, f => f()); }
	private static _NvAPI_Status NvAPI_Stereo_Disable() { return Call<NoArgument>(0x2ec50c2b, f => f()); }
	private static _NvAPI_Status NvAPI_Stereo_DestroyHandle(void* handle) { return CallHandle(0x3a153134, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_Activate(void* handle) { return CallHandle(0xf6a1ad68, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_Deactivate(void* handle) { return CallHandle(0x2d68de96, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_SetSeparation(void* handle, float value) { IntPtr h = (IntPtr)handle; return Call<HandleFloat>(0x5c069fa3, f => f(h, value)); }
	private static _NvAPI_Status NvAPI_Stereo_DecreaseSeparation(void* handle) { return CallHandle(0xda044458, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_IncreaseSeparation(void* handle) { return CallHandle(0xc9a8ecec, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_SetConvergence(void* handle, float value) { IntPtr h = (IntPtr)handle; return Call<HandleFloat>(0x3dd6b54b, f => f(h, value)); }
	private static _NvAPI_Status NvAPI_Stereo_DecreaseConvergence(void* handle) { return CallHandle(0x4c87e317, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_IncreaseConvergence(void* handle) { return CallHandle(0xa17daabe, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_SetFrustumAdjustMode(void* handle, _NV_FrustumAdjustMode mode) { return CallHandleInt(0x7be27fa2, (IntPtr)handle, (int)mode); }
	private static _NvAPI_Status NvAPI_Stereo_CaptureJpegImage(void* handle, uint quality) { return CallHandleInt(0x932cb140, (IntPtr)handle, (int)quality); }
	private static _NvAPI_Status NvAPI_Stereo_InitActivation(void* handle, _NVAPI_STEREO_INIT_ACTIVATION_FLAGS flags) { return CallHandleInt(0xc7177702, (IntPtr)handle, (int)flags); }
	private static _NvAPI_Status NvAPI_Stereo_Trigger_Activation(void* handle) { return CallHandle(0x0d6c6cd2, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_CapturePngImage(void* handle) { return CallHandle(0x8b7e99b5, (IntPtr)handle); }
	private static _NvAPI_Status NvAPI_Stereo_ReverseStereoBlitControl(void* handle, byte turnOn) { IntPtr h = (IntPtr)handle; return Call<HandleByte>(0x3cd58f89, f => f(h, turnOn)); }
	/// <summary>
	/// Both values go out as 64-bit integers through HandleTwoLongs.
	/// </summary>
	private static _NvAPI_Status NvAPI_Stereo_SetNotificationMessage(void* handle, ulong hWnd, ulong messageID) { IntPtr h = (IntPtr)handle; return Call<HandleTwoLongs>(0x6b9b409e, f => f(h, hWnd, messageID)); }
	private static _NvAPI_Status NvAPI_Stereo_SetActiveEye(void* handle, _NV_StereoActiveEye eye) { return CallHandleInt(0x96eea9f8, (IntPtr)handle, (int)eye); }
	/// <summary>
	/// The only stereo wrapper without a handle; the mode goes out as its raw number, 0 or 2.
	/// </summary>
	private static _NvAPI_Status NvAPI_Stereo_SetDriverMode(_NV_StereoDriverMode mode) { return Call<IntArgument>(0x5e8f0bec, f => f((int)mode)); }
	private static _NvAPI_Status NvAPI_Stereo_SetSurfaceCreationMode(void* handle, _NVAPI_STEREO_SURFACECREATEMODE mode) { return CallHandleInt(0xf5dcfcba, (IntPtr)handle, (int)mode); }

	/// <summary>
	/// The out parameter cannot be captured, so the handle lands in found and is copied out. If
	/// Call returns before invoking, as with NVAPI_LIBRARY_NOT_FOUND, handle is IntPtr.Zero.
	/// </summary>
	internal static _NvAPI_Status NvAPI_EnumNvidiaDisplayHandle(uint index, out IntPtr handle) { IntPtr found = IntPtr.Zero; _NvAPI_Status status = Call<EnumHandle>(0x9abdd40d, f => f(index, out found)); handle = found; return status; }
	internal static _NvAPI_Status NvAPI_GetAssociatedNvidiaDisplayName(IntPtr handle, StringBuilder name) { return Call<HandleName>(0x22a78b05, f => f(handle, name)); }
	/// <summary>
	/// Uses the same out-through-local pattern; session is IntPtr.Zero whenever Call returns before
	/// reaching the driver.
	/// </summary>
	internal static _NvAPI_Status NvAPI_DRS_CreateSession(out IntPtr session) { IntPtr created = IntPtr.Zero; _NvAPI_Status status = Call<CreateSession>(0x0694d52e, f => f(out created)); session = created; return status; }
	internal static _NvAPI_Status NvAPI_DRS_DestroySession(IntPtr session) { return CallHandle(0xdad9cff8, session); }
	internal static _NvAPI_Status NvAPI_DRS_LoadSettings(IntPtr session) { return CallHandle(0x375dbd6b, session); }
	internal static _NvAPI_Status NvAPI_DRS_SaveSettings(IntPtr session) { return CallHandle(0xfcbc7e14, session); }

	/// <summary>
	/// application is copied into result, passed by ref and copied back, and the profile handle
	/// arrives through found. On an early return, application comes back unchanged and profile is
	/// IntPtr.Zero.
	/// </summary>
	internal static _NvAPI_Status NvAPI_DRS_FindApplicationByName(IntPtr session, string appName, out IntPtr profile, ref NVDRS_APPLICATION application)
	{
		IntPtr found = IntPtr.Zero;
		NVDRS_APPLICATION result = application;
		_NvAPI_Status status = Call<FindApplication>(0xeee566b2, f => f(session, appName, out found, ref result));
		profile = found;
		application = result;
		return status;
	}

	/// <summary>
	/// profileInfo goes to the driver as the local copy info, because the lambda cannot capture a
	/// ref parameter; profile is IntPtr.Zero if Call returns early.
	/// </summary>
	internal static _NvAPI_Status NvAPI_DRS_CreateProfile(IntPtr session, ref NVDRS_PROFILE profileInfo, out IntPtr profile)
	{
		IntPtr created = IntPtr.Zero;
		NVDRS_PROFILE info = profileInfo;
		_NvAPI_Status status = Call<CreateProfile>(0xcc176068, f => f(session, ref info, out created));
		profile = created;
		return status;
	}

	/// <summary>
	/// application is passed as the local copy info, because a ref parameter cannot be captured by
	/// the lambda.
	/// </summary>
	internal static _NvAPI_Status NvAPI_DRS_CreateApplication(IntPtr session, IntPtr profile, ref NVDRS_APPLICATION application)
	{
		NVDRS_APPLICATION info = application;
		return Call<CreateApplication>(0x4347a9de, f => f(session, profile, ref info));
	}

	/// <summary>
	/// Copy in, call, copy out: setting ends up holding what the driver filled in, or its old
	/// contents if Call returned before invoking.
	/// </summary>
	internal static _NvAPI_Status NvAPI_DRS_GetSetting(IntPtr session, IntPtr profile, uint settingId, ref NVDRS_SETTING setting)
	{
		NVDRS_SETTING result = setting;
		_NvAPI_Status status = Call<GetSetting>(0x73bf8338, f => f(session, profile, settingId, ref result));
		setting = result;
		return status;
	}

	internal static _NvAPI_Status NvAPI_DRS_SetSetting(IntPtr session, IntPtr profile, ref NVDRS_SETTING setting)
	{
		NVDRS_SETTING info = setting;
		return Call<SetSetting>(0x577dd202, f => f(session, profile, ref info));
	}

	/// <summary>
	/// Maps each listed status to a fixed message. Any other code falls to default with its number,
	/// so -200 gives "Unknown NVAPI status -200".
	/// </summary>
	private static string TranslateCall(_NvAPI_Status status)
	{
		switch (status)
		{
		case _NvAPI_Status.NVAPI_OK:
			return "Success";
		case _NvAPI_Status.NVAPI_ERROR:
			return "Generic error";
		case _NvAPI_Status.NVAPI_LIBRARY_NOT_FOUND:
			return "The NVAPI library cannot be loaded";
		case _NvAPI_Status.NVAPI_NO_IMPLEMENTATION:
			return "Not implemented by the installed driver";
		case _NvAPI_Status.NVAPI_API_NOT_INITIALIZED:
			return "NvAPI_Initialize has not been called successfully";
		case _NvAPI_Status.NVAPI_INVALID_ARGUMENT:
			return "An argument is not valid or is NULL";
		case _NvAPI_Status.NVAPI_NVIDIA_DEVICE_NOT_FOUND:
			return "No NVIDIA display driver or GPU driving a display was found";
		case _NvAPI_Status.NVAPI_END_ENUMERATION:
			return "No more items to enumerate";
		case _NvAPI_Status.NVAPI_INVALID_HANDLE:
			return "The handle is not valid";
		case _NvAPI_Status.NVAPI_INCOMPATIBLE_STRUCT_VERSION:
			return "The structure version is not supported";
		case _NvAPI_Status.NVAPI_HANDLE_INVALIDATED:
			return "The handle is no longer valid";
		case _NvAPI_Status.NVAPI_INVALID_POINTER:
			return "A pointer argument is not valid";
		case _NvAPI_Status.NVAPI_NOT_SUPPORTED:
			return "The feature is not supported";
		case _NvAPI_Status.NVAPI_OUT_OF_MEMORY:
			return "Not enough memory to complete the call";
		case _NvAPI_Status.NVAPI_INVALID_USER_PRIVILEGE:
			return "Administrator privileges are required";
		case _NvAPI_Status.NVAPI_STEREO_NOT_INITIALIZED:
			return "Stereo failed to initialize";
		case _NvAPI_Status.NVAPI_STEREO_REGISTRY_ACCESS_FAILED:
			return "Access to the stereo registry key or value failed";
		case _NvAPI_Status.NVAPI_STEREO_REGISTRY_PROFILE_TYPE_NOT_SUPPORTED:
			return "The stereo registry profile type is not supported";
		case _NvAPI_Status.NVAPI_STEREO_REGISTRY_VALUE_NOT_SUPPORTED:
			return "The stereo registry value is not supported";
		case _NvAPI_Status.NVAPI_STEREO_NOT_ENABLED:
			return "Stereo is not enabled";
		case _NvAPI_Status.NVAPI_STEREO_NOT_TURNED_ON:
			return "Stereo is not turned on";
		case _NvAPI_Status.NVAPI_STEREO_INVALID_DEVICE_INTERFACE:
			return "The device interface is not valid";
		case _NvAPI_Status.NVAPI_STEREO_PARAMETER_OUT_OF_RANGE:
			return "The stereo parameter is out of range";
		case _NvAPI_Status.NVAPI_STEREO_FRUSTUM_ADJUST_MODE_NOT_SUPPORTED:
			return "The frustum adjust mode is not supported";
		case _NvAPI_Status.NVAPI_SET_NOT_ALLOWED:
			return "The setting is not allowed now";
		case _NvAPI_Status.NVAPI_SETTING_NOT_FOUND:
			return "The setting was not found";
		case _NvAPI_Status.NVAPI_SETTING_SIZE_TOO_LARGE:
			return "The setting is too large";
		case _NvAPI_Status.NVAPI_TOO_MANY_SETTINGS_IN_PROFILE:
			return "The profile holds too many settings";
		case _NvAPI_Status.NVAPI_PROFILE_NOT_FOUND:
			return "The profile was not found";
		case _NvAPI_Status.NVAPI_PROFILE_NAME_IN_USE:
			return "The profile name is already in use";
		case _NvAPI_Status.NVAPI_PROFILE_NAME_EMPTY:
			return "The profile name is empty";
		case _NvAPI_Status.NVAPI_EXECUTABLE_NOT_FOUND:
			return "The application is not in any profile";
		case _NvAPI_Status.NVAPI_EXECUTABLE_ALREADY_IN_USE:
			return "The application is already in another profile";
		case _NvAPI_Status.NVAPI_DATATYPE_MISMATCH:
			return "The setting's data type does not match";
		case _NvAPI_Status.NVAPI_PROFILE_REMOVED:
			return "The profile has been removed";
		case _NvAPI_Status.NVAPI_STEREO_INIT_ACTIVATION_NOT_DONE:
			return "Stereo_InitActivation has not been called";
		default:
			return "Unknown NVAPI status " + (int)status;
		}
	}}

/// <summary>
/// The driver-settings structures, version 1: each version field is the structure's size with the
/// version number in its upper half.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal unsafe struct NVDRS_APPLICATION
{
	/// <summary>
	/// For version 1 this is 12296 | (1 &lt;&lt; 16): two 4-byte uints plus three 2048-char buffers
	/// of 4096 bytes each.
	/// </summary>
	public uint version;
	public uint isPredefined;
	/// <summary>
	/// Each fixed buffer lives inline in the struct, so the whole structure is copied by value and
	/// passed by ref as one block.
	/// </summary>
	public fixed char appName[2048];
	public fixed char userFriendlyName[2048];
	public fixed char launcher[2048];
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal unsafe struct NVDRS_PROFILE
{
	/// <summary>
	/// For version 1 this is 4116 | (1 &lt;&lt; 16): 4 bytes of version, 4096 of name and four
	/// 4-byte uints.
	/// </summary>
	public uint version;
	public fixed char profileName[2048];
	public uint gpuSupport;
	public uint isPredefined;
	public uint numOfApps;
	public uint numOfSettings;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal unsafe struct NVDRS_SETTING
{
	/// <summary>
	/// For version 1 this is 12320 | (1 &lt;&lt; 16): 4 + 4096 for version and name, six uints
	/// (24), 4096, one uint (4) and 4096.
	/// </summary>
	public uint version;
	public fixed char settingName[2048];
	public uint settingId;
	public uint settingType;
	public uint settingLocation;
	public uint isCurrentPredefined;
	public uint isPredefinedValid;
	public uint u32PredefinedValue;
	/// <summary>
	/// Sits directly after u32PredefinedValue, so 4100 contiguous bytes start at that field;
	/// currentValueRest follows u32CurrentValue the same way.
	/// </summary>
	public fixed byte predefinedValueRest[4096];
	public uint u32CurrentValue;
	public fixed byte currentValueRest[4096];
}
} // namespace NvSettings
