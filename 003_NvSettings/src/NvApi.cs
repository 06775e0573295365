/*
 * Exposes native NVAPI initialization and stereo calls as static methods that return nothing on
 * success and throw on failure. Each wrapper passes its arguments to the matching NvAPI_ function.
 * IntPtr handles are converted with ToPointer, and managed bools and enums are mapped to their
 * native forms. The returned status goes to TranslateCall for message text, and any nonzero status
 * raises NVException carrying that text and the status. The class is unsafe because handles and
 * values cross to the native calls as raw pointers.
 */
using System;

namespace NvSettings
{
public unsafe partial class NvApi
{
	/// <summary>
	/// Throws instead of returning a status, unlike the NVidia class helpers, which compare
	/// NvAPI_Initialize's result themselves and pass it back as an int.
	/// </summary>
	public static void Initialize()
	{
		_NvAPI_Status status = NvAPI_Initialize();
		// The message is built before the status test, so TranslateCall runs on success too; every
		// wrapper below repeats this order.
		string text = TranslateCall(status);
		if (status != 0)
		{
			// Casting between enums keeps the underlying number, so a caller catching NVException
			// sees the same status value the native call returned.
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// The profile type reaches the native call unchanged; no value is checked here.
	/// </summary>
	public static void Stereo_CreateConfigurationProfileRegistryKey(_NV_StereoRegistryProfileType registryProfileType)
	{
		_NvAPI_Status status = NvAPI_Stereo_CreateConfigurationProfileRegistryKey(registryProfileType);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_DeleteConfigurationProfileRegistryKey(_NV_StereoRegistryProfileType registryProfileType)
	{
		_NvAPI_Status status = NvAPI_Stereo_DeleteConfigurationProfileRegistryKey(registryProfileType);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// pValue goes to the native call as a raw pointer with no check here, so the caller must make
	/// its target match what valueRegistryID expects.
	/// </summary>
	public static void Stereo_SetConfigurationProfileValue(_NV_StereoRegistryProfileType registryProfileType, _NV_StereoRegistryID valueRegistryID, IntPtr pValue)
	{
		_NvAPI_Status status = NvAPI_Stereo_SetConfigurationProfileValue(registryProfileType, valueRegistryID, pValue.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_DeleteConfigurationProfileValue(_NV_StereoRegistryProfileType registryProfileType, _NV_StereoRegistryID valueRegistryID)
	{
		_NvAPI_Status status = NvAPI_Stereo_DeleteConfigurationProfileValue(registryProfileType, valueRegistryID);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_Enable()
	{
		_NvAPI_Status status = NvAPI_Stereo_Enable();
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_Disable()
	{
		_NvAPI_Status status = NvAPI_Stereo_Disable();
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// A zero IntPtr becomes a null pointer after ToPointer; this wrapper does not check for it, so
	/// any rejection comes back as NVException.
	/// </summary>
	public static void Stereo_DestroyHandle(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_DestroyHandle(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_Activate(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_Activate(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_Deactivate(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_Deactivate(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// The percentage is passed unchanged, with no range check in this wrapper; a value the native
	/// call rejects comes back as NVException with its status.
	/// </summary>
	public static void Stereo_SetSeparation(IntPtr stereoHandle, float newSeparationPercentage)
	{
		_NvAPI_Status status = NvAPI_Stereo_SetSeparation(stereoHandle.ToPointer(), newSeparationPercentage);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_DecreaseSeparation(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_DecreaseSeparation(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_IncreaseSeparation(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_IncreaseSeparation(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// Like the separation setter, the convergence value goes through unchecked.
	/// </summary>
	public static void Stereo_SetConvergence(IntPtr stereoHandle, float newConvergence)
	{
		_NvAPI_Status status = NvAPI_Stereo_SetConvergence(stereoHandle.ToPointer(), newConvergence);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_DecreaseConvergence(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_DecreaseConvergence(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_IncreaseConvergence(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_IncreaseConvergence(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_SetFrustumAdjustMode(IntPtr stereoHandle, _NV_FrustumAdjustMode newFrustumAdjustModeValue)
	{
		_NvAPI_Status status = NvAPI_Stereo_SetFrustumAdjustMode(stereoHandle.ToPointer(), newFrustumAdjustModeValue);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// quality is passed on as given; this wrapper puts no bounds on it.
	/// </summary>
	public static void Stereo_CaptureJpegImage(IntPtr stereoHandle, uint quality)
	{
		_NvAPI_Status status = NvAPI_Stereo_CaptureJpegImage(stereoHandle.ToPointer(), quality);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_InitActivation(IntPtr stereoHandle, _NVAPI_STEREO_INIT_ACTIVATION_FLAGS flags)
	{
		_NvAPI_Status status = NvAPI_Stereo_InitActivation(stereoHandle.ToPointer(), flags);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_Trigger_Activation(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_Trigger_Activation(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_CapturePngImage(IntPtr stereoHandle)
	{
		_NvAPI_Status status = NvAPI_Stereo_CapturePngImage(stereoHandle.ToPointer());
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_ReverseStereoBlitControl(IntPtr stereoHandle, bool TurnOn)
	{
		// The bool is mapped to a byte, so TurnOn true sends 1 and false sends 0.
		_NvAPI_Status status = NvAPI_Stereo_ReverseStereoBlitControl(stereoHandle.ToPointer(), TurnOn ? (byte)1 : (byte)0);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// The window handle and message id travel as ulong values unchanged.
	/// </summary>
	public static void Stereo_SetNotificationMessage(IntPtr stereoHandle, ulong hWnd, ulong messageID)
	{
		_NvAPI_Status status = NvAPI_Stereo_SetNotificationMessage(stereoHandle.ToPointer(), hWnd, messageID);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_SetActiveEye(IntPtr stereoHandle, NvStereoActiveEye stereoEye)
	{
		// Mono is the starting value, so any NvStereoActiveEye value other than Left, Right or
		// Mono falls through the tests below and is sent as NV_STEREO_ACTIVE_EYE_MONO; the native
		// call gets only these three values.
		_NV_StereoActiveEye activeEye = _NV_StereoActiveEye.NV_STEREO_ACTIVE_EYE_MONO;
		if (stereoEye == NvStereoActiveEye.Left)
		{
			activeEye = _NV_StereoActiveEye.NV_STEREO_ACTIVE_EYE_LEFT;
		}
		else if (stereoEye == NvStereoActiveEye.Right)
		{
			activeEye = _NV_StereoActiveEye.NV_STEREO_ACTIVE_EYE_RIGHT;
		}
		else if (stereoEye == NvStereoActiveEye.Mono)
		{
			activeEye = _NV_StereoActiveEye.NV_STEREO_ACTIVE_EYE_MONO;
		}
		_NvAPI_Status status = NvAPI_Stereo_SetActiveEye(stereoHandle.ToPointer(), activeEye);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	public static void Stereo_SetDriverMode(NvStereoDriverMode mode)
	{
		// Automatic is the starting value, so a mode other than Direct or Automatic is sent as
		// NV_STEREO_DRIVER_MODE_AUTOMATIC rather than failing.
		_NV_StereoDriverMode driverMode = _NV_StereoDriverMode.NV_STEREO_DRIVER_MODE_AUTOMATIC;
		if (mode == NvStereoDriverMode.Direct)
		{
			driverMode = _NV_StereoDriverMode.NV_STEREO_DRIVER_MODE_DIRECT;
		}
		else if (mode == NvStereoDriverMode.Automatic)
		{
			driverMode = _NV_StereoDriverMode.NV_STEREO_DRIVER_MODE_AUTOMATIC;
		}
		_NvAPI_Status status = NvAPI_Stereo_SetDriverMode(driverMode);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// The creation mode enum reaches the native call unchanged.
	/// </summary>
	public static void Stereo_SetSurfaceCreationMode(IntPtr stereoHandle, _NVAPI_STEREO_SURFACECREATEMODE creationMode)
	{
		_NvAPI_Status status = NvAPI_Stereo_SetSurfaceCreationMode(stereoHandle.ToPointer(), creationMode);
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}

	/// <summary>
	/// Applies the same check as the wrappers to a status that a native call has already returned:
	/// zero returns quietly, and any other value throws NVException with TranslateCall's text.
	/// </summary>
	private static void NvCall(_NvAPI_Status status)
	{
		string text = TranslateCall(status);
		if (status != 0)
		{
			throw new NVException(text, (NvStatus)status);
		}
	}
}
} // namespace NvSettings
