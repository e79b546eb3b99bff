// A plain stand-in for the Unity engine's settings and the device: fog, quality, screen, network,
// storage and quitting.
using System;
using System.IO;

namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Color fogColor;
        public static float fogDensity;
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The device's network: reachable unless a host sets it.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>A folder of the stand-in's own; a host may point it elsewhere.</summary>
        public static string persistentDataPath = Directory.CreateTempSubdirectory("persistentData").FullName;
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();

        internal static void Reset()
        {
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            quitting = null;
        }
    }
}
