using UnityEngine;

namespace Player
{
    /// <summary>The scenes of the build, in build order, each with its builder.</summary>
    public static class Scenes
    {
        public static void RegisterAll()
        {
            Host.RegisterScene("select_lang", SelectLangScene.Build);
            Host.RegisterScene("menu", MenuScene.Build);
            Host.RegisterScene("tutorial", TutorialScene.Build);
            RouteScene.RegisterAll();
            RadioScene.RegisterAll();
            BusPrefabs.RegisterAll();
            TrafficPrefabs.RegisterAll();
            CareerScene.RegisterAll();
        }
    }
}
