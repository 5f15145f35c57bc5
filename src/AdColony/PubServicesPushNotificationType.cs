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
        Alert = 4
    };
}
