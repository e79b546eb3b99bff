// A plain stand-in for the ad service: no ad is fetched or shown. By default an ad is ready and
// finishes; a host may make it not ready, skipped or failed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId = null) => ready;

        public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback?.Invoke(result);

        internal static void Reset()
        {
            ready = true;
            result = ShowResult.Finished;
        }
    }
}
