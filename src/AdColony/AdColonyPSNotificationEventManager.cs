using System;

namespace AdColony
{
    /// <summary>
    /// Publisher services notification types.
    /// </summary>
    [FlagsAttribute]
    public enum PubServicesNotificationType {
        /// <summary>
        /// These are flag values: Toast | Modal equals 3, and None has no bits set.
        /// </summary>
        None = 0,
        Toast = 1,
        Modal = 2
    };

    /// <summary>
    /// Pub services status types.
    /// </summary>
	public enum PubServicesStatusType {
        /// <summary>
        /// Unknown is first, so it is 0 and the default status.
        /// </summary>
        Unknown,
        Unavailable,
        Connecting,
        Available,
        Invisible,
        Maintenance,
        Disabled,
        Banned
    };
}
