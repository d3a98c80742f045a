using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The VR parts of the menu, the route and the career scenes: VRCameraScript with its rigs,
    /// the gaze point and the canvases it turns to world space. In VR it puts them at (300.3,
    /// 25.46, 189.95), so the rigs stand 4.95 m before that point, looking along +z.
    /// </summary>
    public static class VRScene
    {
        private static readonly Vector3 RigPosition = new Vector3(300.3f, 25.46f, 185f);

        /// <summary>
        /// The menu: VRCamera2, the menu's view (on in VR), from which the gaze point casts, and
        /// VRCamera beside it, off.
        /// </summary>
        public static VRCameraScript Menu(params Canvas[] canvases)
        {
            VRCameraScript vr = Script(canvases);
            vr.VRCamera2 = Go("VRCamera2");
            vr.VRCamera2.transform.position = RigPosition;
            vr.VRCamera2.AddComponent<Camera>();
            vr.Point.transform.SetParent(vr.VRCamera2.transform, false);
            vr.VRCamera.SetActive(false);
            return vr;
        }

        /// <summary>
        /// A route scene: the rig "VRRig" whose VRCamera is on in VR, its canvases (the load
        /// screen, the bus's TimeCanvas, the control chooser and the radio), and BoxColliders on
        /// the UI layer for the pause buttons, which VR puts in a column before the rig.
        /// </summary>
        public static void Route(GameObject bus, Canvas radio)
        {
            Canvas chooser = GameObject.Find("ControlInput").transform.Find("InputCanvas").GetComponent<Canvas>();
            VRCameraScript vr = Script(GameObject.Find("LoadScreen").GetComponent<Canvas>(), bus.transform.Find("TimeCanvas").GetComponent<Canvas>(), chooser, radio);
            vr.Point.transform.SetParent(vr.VRCamera.transform, false);
            PauseButtons();
        }

        /// <summary>
        /// The career: the rig as in a route scene, its canvases (the load screen, the garage's,
        /// the control chooser and the radio), the map canvas, off, that VR clones for the drive, and
        /// the pause buttons' colliders as in a route scene.
        /// </summary>
        public static void Career(Canvas garage)
        {
            Canvas chooser = GameObject.Find("ControlInput").transform.Find("InputCanvas").GetComponent<Canvas>();
            VRCameraScript vr = Script(GameObject.Find("LoadScreen").GetComponent<Canvas>(), garage, chooser, GameObject.Find("Radio").GetComponent<Canvas>());
            vr.Point.transform.SetParent(vr.VRCamera.transform, false);
            vr.didntUsedMap = Canvas("VRMap");
            vr.didntUsedMap.gameObject.SetActive(false);
            PauseButtons();
        }

        /// <summary>The pause buttons in a column before the rig, each with a BoxCollider on the UI layer for the gaze.</summary>
        private static void PauseButtons()
        {
            Transform pause = GameObject.Find("PauseMenu").transform;
            string[] buttons = { "Btn_Continue", "Btn_Restart", "Btn_Options", "Btn_Exit" };
            for (int i = 0; i < buttons.Length; i++)
            {
                RectTransform button = (RectTransform)pause.Find(buttons[i]);
                button.sizeDelta = new Vector2(160f, 40f);
                button.anchoredPosition = new Vector2(0f, -50f * i);
                button.gameObject.layer = 5;
                button.gameObject.AddComponent<BoxCollider>().size = new Vector3(160f, 40f, 1f);
            }
        }

        private static VRCameraScript Script(params Canvas[] canvases)
        {
            VRCameraScript vr = Go("VR").AddComponent<VRCameraScript>();
            vr.VRcanvas = canvases;
            Transform rig = Go("VRRig").transform;
            rig.position = RigPosition;
            vr.VRCamera = Go("VRCamera", rig);
            vr.VRCamera.AddComponent<Camera>();
            vr.Point = Go("Point");
            vr.Point.transform.localPosition = new Vector3(0f, 0f, 2f);
            vr.Point.AddComponent<MeshRenderer>().material = BusPrefabs.Mat("Point");
            vr.Point.SetActive(false);
            return vr;
        }
    }
}
