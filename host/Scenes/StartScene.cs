// The Start scene (0 Login): PlayFabLogin, which signs in, takes the title data and loads the
// trench home; and what the code keeps across scenes from the start: PlayFabEvent (keeps itself)
// and the data holders that parse the title data (PriceListScript, EnmyJsonValue, LevelCreation),
// each kept by the project's dontDestroy component. StoreJson picks what to parse by the scene it
// starts in, so each scene that reads it holds its own.
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class StartScene
    {
        /// <summary>The Flurry API key filled in PlayFabEvent's inspector; the stand-in only records it.</summary>
        public const string FlurryKey = "stand-in-flurry-key";

        public static void Build()
        {
            SceneBuilder.Root<PlayFabLogin>();
            var events = SceneBuilder.Root<PlayFabEvent>();
            foreach (string key in new[] { "_iosApiKey", "_androidApiKey" })
                typeof(PlayFabEvent).GetField(key, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(events, FlurryKey);
            Kept<PriceListScript>();
            Kept<EnmyJsonValue>();
            Kept<LevelCreation>();
        }

        static void Kept<T>() where T : Component
        {
            SceneBuilder.Add<dontDestroy>(SceneBuilder.Root<T>().gameObject);
        }
    }
}
