using System;

namespace NvSettings
{
/// <summary>
/// A failed NVAPI call: the status's text as the message, and the status itself.
/// </summary>
public class NVException : Exception
{
	public NVException(string message, NvStatus status) : base(message)
	{
		Status = status;
	}

	public NvStatus Status { get; }
}
} // namespace NvSettings
