// Stand-ins for the ad networks' plug-ins (admob, Heyzap, Unity Ads, StartApp): plain replacements
// that show nothing; each prints what it shows or removes. An interstitial is ready after its
// load, fetch or initialize until it is shown; the banners showing are kept by tag.
using System;
using System.Collections.Generic;

namespace admob
{
    public class AdSize
    {
        public readonly int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
        public static readonly AdSize Banner = new AdSize(320, 50);
    }

    public static class AdPosition
    {
        public const int TOP_LEFT = 1, TOP_RIGHT = 3, BOTTOM_LEFT = 7, BOTTOM_RIGHT = 9;
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        readonly HashSet<string> banners = new HashSet<string>();
        readonly HashSet<string> nativeBanners = new HashSet<string>();
        bool interstitialReady;

        public static Admob Instance() { return instance; }

        public void initAdmob(string bannerId, string interstitialId) { }

        public void loadInterstitial() { interstitialReady = true; }

        public bool isInterstitialReady() { return interstitialReady; }

        public void showInterstitial()
        {
            if (!interstitialReady) return;
            interstitialReady = false;
            Console.WriteLine("Admob: interstitial shown");
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string tag)
        {
            banners.Add(tag);
            Console.WriteLine("Admob: banner " + tag + " shown");
        }

        public void showNativeBannerRelative(AdSize size, int position, int marginY, string adId, string tag)
        {
            nativeBanners.Add(tag);
            Console.WriteLine("Admob: native banner " + tag + " shown");
        }

        public void removeBanner(string tag)
        {
            if (banners.Remove(tag)) Console.WriteLine("Admob: banner " + tag + " removed");
        }

        public void removeNativeBanner(string tag)
        {
            if (nativeBanners.Remove(tag)) Console.WriteLine("Admob: native banner " + tag + " removed");
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) { }
    }

    public static class HZInterstitialAd
    {
        static bool available;

        public static void Fetch() { available = true; }

        public static bool IsAvailable() { return available; }

        public static void Show()
        {
            if (!available) return;
            available = false;
            Console.WriteLine("Heyzap: interstitial shown");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        /// <summary>
        /// In this stub, Initialize makes an ad ready at once and Show only prints a line. In Unity
        /// Ads, IsReady turns true only after an ad has been downloaded, and Show plays that ad on
        /// screen.
        /// </summary>
        public static void Initialize(string gameId) { ready = true; }

        public static bool IsReady() { return ready; }

        public static void Show()
        {
            if (!ready) return;
            ready = false;
            Console.WriteLine("Unity Ads: interstitial shown");
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool loaded;

        public static void init() { }

        public static void loadAd() { loaded = true; }

        public static void showAd()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("StartApp: interstitial shown");
        }

        public static void showSplash() { Console.WriteLine("StartApp: splash shown"); }
    }
}
