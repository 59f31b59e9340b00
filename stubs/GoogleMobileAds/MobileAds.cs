// Stands in for the Google Mobile Ads plug-in's setup types (MobileAds, AdRequest, AdSize, AdPosition, Gender, event args, Reward).
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public enum Gender { Male }

    public class InitializationStatus
    {
    }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            // Calls back at once on the caller's thread; the plug-in completes initialization
            // asynchronously.
            initCompleteAction(new InitializationStatus());
        }

        public static void SetiOSAppPauseOnBackground(bool pause)
        {
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// These builder methods ignore their arguments, so the built request carries nothing.
            /// </summary>
            public Builder AddExtra(string key, string value) { return this; }

            public Builder AddKeyword(string keyword) { return this; }

            public Builder AddTestDevice(string deviceId) { return this; }

            public Builder SetBirthday(DateTime birthday) { return this; }

            public Builder SetGender(Gender gender) { return this; }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }

            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdErrorEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
    }
}
