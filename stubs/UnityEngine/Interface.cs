// Stand-in for the Unity engine's UI text and event system, and for Unity Ads, which can't be had outside
// Unity. The ad service is not rebuilt: every ad is ready once initialised and reports a set result.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 position;
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>
        /// What a shown ad reports: the viewer watched to the end, unless a test sets another result.
        /// </summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback(result);

        internal static void Reset()
        {
            initialized = false;
            result = ShowResult.Finished;
        }
    }
}
