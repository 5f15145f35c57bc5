using System;

namespace AdColony
{
    /// <summary>
    /// Publisher services push notification types.
    /// </summary>
    [FlagsAttribute]
    public enum PubServicesPushNotificationType{
        None = 0,
        Badge = 1,
        Sound = 2,
        /// <summary>
        /// Alert is 3, which has the same bits as Badge | Sound.
        /// </summary>
        Alert = 3
    };
}
