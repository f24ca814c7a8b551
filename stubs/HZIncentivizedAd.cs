// Stand-in for the Heyzap ad SDK's rewarded ads (Heyzap.HZIncentivizedAd): not the SDK, no network.
// Fetch loads one ad unless told there is none to serve; Show tells the listener "show", and Close,
// the player closing the ad, tells it "hide".
namespace Heyzap
{
    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        /// <summary>
        /// Set to have no ad to serve.
        /// </summary>
        public static bool NoFill;
        static AdDisplayListener listener;
        static bool loaded, showing;

        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void Fetch() { loaded = !NoFill; }

        public static bool IsAvailable() { return loaded; }

        public static void Show()
        {
            if (!loaded) return;
            loaded = false;
            showing = true;
            listener?.Invoke("show", "");
        }

        public static void Close()
        {
            if (!showing) return;
            showing = false;
            listener?.Invoke("hide", "");
        }
    }
}
