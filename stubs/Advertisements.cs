/*
 * Stand-in for the Unity Ads service (namespace UnityEngine.Advertisements), which is not rebuilt
 * here: showing an ad prints that one was shown.
 */
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show()
        {
            Console.WriteLine("ad: shown");
        }
    }
}
