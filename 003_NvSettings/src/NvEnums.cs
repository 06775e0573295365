/*
 * Holds the numeric codes passed to and returned by the driver wrappers. _NvAPI_Status carries the
 * driver's own numbers, and NvStatus gives the same numbers friendlier names. The stereo enums are
 * cast to int and sent to the driver as they stand. NvStereoActiveEye and NvStereoDriverMode use
 * their own 0-based numbering and must be mapped, not cast, to the driver enums.
 */
namespace NvSettings
{
/// <summary>
/// The driver's status codes, as the NVAPI functions used here return them.
/// </summary>
public enum _NvAPI_Status
{
	NVAPI_OK = 0,
	/// <summary>
	/// NVAPI_OK is 0 and every failure is negative. Codes left out of the list, like -11, still
	/// cast to this type and reach TranslateCall's default branch.
	/// </summary>
	NVAPI_ERROR = -1,
	/// <summary>
	/// Call returns -2 and -3 itself, without ever reaching the driver, when the library or the
	/// function is missing.
	/// </summary>
	NVAPI_LIBRARY_NOT_FOUND = -2,
	NVAPI_NO_IMPLEMENTATION = -3,
	NVAPI_API_NOT_INITIALIZED = -4,
	NVAPI_INVALID_ARGUMENT = -5,
	NVAPI_NVIDIA_DEVICE_NOT_FOUND = -6,
	NVAPI_END_ENUMERATION = -7,
	NVAPI_INVALID_HANDLE = -8,
	NVAPI_INCOMPATIBLE_STRUCT_VERSION = -9,
	NVAPI_HANDLE_INVALIDATED = -10,
	NVAPI_INVALID_POINTER = -14,
	NVAPI_NOT_SUPPORTED = -104,
	NVAPI_OUT_OF_MEMORY = -130,
	NVAPI_INVALID_USER_PRIVILEGE = -137,
	NVAPI_STEREO_NOT_INITIALIZED = -140,
	NVAPI_STEREO_REGISTRY_ACCESS_FAILED = -141,
	NVAPI_STEREO_REGISTRY_PROFILE_TYPE_NOT_SUPPORTED = -142,
	NVAPI_STEREO_REGISTRY_VALUE_NOT_SUPPORTED = -143,
	NVAPI_STEREO_NOT_ENABLED = -144,
	NVAPI_STEREO_NOT_TURNED_ON = -145,
	NVAPI_STEREO_INVALID_DEVICE_INTERFACE = -146,
	NVAPI_STEREO_PARAMETER_OUT_OF_RANGE = -147,
	NVAPI_STEREO_FRUSTUM_ADJUST_MODE_NOT_SUPPORTED = -148,
	NVAPI_SET_NOT_ALLOWED = -158,
	NVAPI_SETTING_NOT_FOUND = -160,
	NVAPI_SETTING_SIZE_TOO_LARGE = -161,
	NVAPI_TOO_MANY_SETTINGS_IN_PROFILE = -162,
	NVAPI_PROFILE_NOT_FOUND = -163,
	NVAPI_PROFILE_NAME_IN_USE = -164,
	NVAPI_PROFILE_NAME_EMPTY = -165,
	NVAPI_EXECUTABLE_NOT_FOUND = -166,
	NVAPI_EXECUTABLE_ALREADY_IN_USE = -167,
	NVAPI_DATATYPE_MISMATCH = -168,
	NVAPI_PROFILE_REMOVED = -169,
	NVAPI_STEREO_INIT_ACTIVATION_NOT_DONE = -193,
}

/// <summary>
/// The same codes as _NvAPI_Status, under the names NVException reports.
/// </summary>
public enum NvStatus
{
	/// <summary>
	/// Each value equals its _NvAPI_Status counterpart, so converting through int keeps the
	/// meaning: NVAPI_SETTING_NOT_FOUND (-160) becomes SettingNotFound.
	/// </summary>
	Ok = 0,
	Error = -1,
	LibraryNotFound = -2,
	NoImplementation = -3,
	ApiNotInitialized = -4,
	InvalidArgument = -5,
	NvidiaDeviceNotFound = -6,
	EndEnumeration = -7,
	InvalidHandle = -8,
	IncompatibleStructVersion = -9,
	HandleInvalidated = -10,
	InvalidPointer = -14,
	NotSupported = -104,
	OutOfMemory = -130,
	InvalidUserPrivilege = -137,
	StereoNotInitialized = -140,
	StereoRegistryAccessFailed = -141,
	StereoRegistryProfileTypeNotSupported = -142,
	StereoRegistryValueNotSupported = -143,
	StereoNotEnabled = -144,
	StereoNotTurnedOn = -145,
	StereoInvalidDeviceInterface = -146,
	StereoParameterOutOfRange = -147,
	StereoFrustumAdjustModeNotSupported = -148,
	SetNotAllowed = -158,
	SettingNotFound = -160,
	SettingSizeTooLarge = -161,
	TooManySettingsInProfile = -162,
	ProfileNotFound = -163,
	ProfileNameInUse = -164,
	ProfileNameEmpty = -165,
	ExecutableNotFound = -166,
	ExecutableAlreadyInUse = -167,
	DatatypeMismatch = -168,
	ProfileRemoved = -169,
	StereoInitActivationNotDone = -193,
}

/// <summary>
/// Sent to the registry-profile wrappers as its int value.
/// </summary>
public enum _NV_StereoRegistryProfileType
{
	NVAPI_STEREO_DEFAULT_REGISTRY_PROFILE = 0,
	NVAPI_STEREO_DX9_REGISTRY_PROFILE = 1,
	NVAPI_STEREO_DX10_REGISTRY_PROFILE = 2,
}

public enum _NV_StereoRegistryID
{
	NVAPI_CONVERGENCE_ID = 0,
	NVAPI_FRUSTUM_ADJUST_MODE_ID = 1,
}

public enum _NV_FrustumAdjustMode
{
	NVAPI_NO_FRUSTUM_ADJUST = 0,
	NVAPI_FRUSTUM_STRETCH = 1,
	NVAPI_FRUSTUM_CLEAR_EDGES = 2,
}

public enum _NVAPI_STEREO_INIT_ACTIVATION_FLAGS
{
	NVAPI_STEREO_INIT_ACTIVATION_IMMEDIATE = 0,
	NVAPI_STEREO_INIT_ACTIVATION_DELAYED = 1,
}

public enum _NVAPI_STEREO_SURFACECREATEMODE
{
	NVAPI_STEREO_SURFACECREATEMODE_AUTO = 0,
	NVAPI_STEREO_SURFACECREATEMODE_FORCESTEREO = 1,
	NVAPI_STEREO_SURFACECREATEMODE_FORCEMONO = 2,
}

/// <summary>
/// Numbered from 1, unlike NvStereoActiveEye.
/// </summary>
public enum _NV_StereoActiveEye
{
	NV_STEREO_ACTIVE_EYE_RIGHT = 1,
	NV_STEREO_ACTIVE_EYE_LEFT = 2,
	NV_STEREO_ACTIVE_EYE_MONO = 3,
}

public enum _NV_StereoDriverMode
{
	NV_STEREO_DRIVER_MODE_AUTOMATIC = 0,
	NV_STEREO_DRIVER_MODE_DIRECT = 2,
}

/// <summary>
/// Numbered from 0, so a plain cast to _NV_StereoActiveEye is off by one: Left is 1 here but
/// NV_STEREO_ACTIVE_EYE_LEFT is 2.
/// </summary>
public enum NvStereoActiveEye
{
	Right,
	Left,
	Mono,
}

/// <summary>
/// Direct is 1 here but NV_STEREO_DRIVER_MODE_DIRECT is 2, so a cast would send 1 to the driver.
/// </summary>
public enum NvStereoDriverMode
{
	Automatic,
	Direct,
}
} // namespace NvSettings
