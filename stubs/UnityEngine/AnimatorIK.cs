// Stands in for Unity's Animator IK and root-motion side: IK goals that hold their values, humanoid bone lookup,
// clip info, and the OnAnimatorMove / OnAnimatorIK(int layer) messages sent once a frame to the scripts beside an
// enabled Animator (after Update, before LateUpdate, as Unity's animation pass does).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }
    public enum HumanBodyBones
    {
        Hips = 0, LeftUpperLeg = 1, RightUpperLeg = 2, LeftLowerLeg = 3, RightLowerLeg = 4, LeftFoot = 5, RightFoot = 6, Spine = 7, Chest = 8,
        Neck = 9, Head = 10, LeftShoulder = 11, RightShoulder = 12, LeftUpperArm = 13, RightUpperArm = 14, LeftLowerArm = 15, RightLowerArm = 16,
        LeftHand = 17, RightHand = 18, LeftToes = 19, RightToes = 20, LeftEye = 21, RightEye = 22, Jaw = 23, UpperChest = 54, LastBone = 55,
    }

    public struct AnimatorClipInfo
    {
    }

    public partial class Animator
    {
        static Animator() { AnimatorMessages.Touch(); }
        sealed class Goal { public Vector3 pos; public Quaternion rot = Quaternion.identity; public float posW, rotW; }
        [NonSerialized] readonly Dictionary<int, Goal> m_Goals = new Dictionary<int, Goal>();
        Goal G(AvatarIKGoal g) { if (!m_Goals.TryGetValue((int)g, out var x)) m_Goals[(int)g] = x = new Goal(); return x; }

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { G(goal).pos = goalPosition; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { G(goal).posW = Mathf.Clamp01(value); }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { G(goal).rot = goalRotation; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { G(goal).rotW = Mathf.Clamp01(value); }
        public Vector3 GetIKPosition(AvatarIKGoal goal) => G(goal).pos;
        public float GetIKPositionWeight(AvatarIKGoal goal) => G(goal).posW;

        /// <summary>The stand-in's humanoid rig: the descendant named as the bone (e.g. "LeftFoot"), or null as for a generic rig.</summary>
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) => FindDeep(transform, humanBoneId.ToString());
        static Transform FindDeep(Transform t, string name)
        {
            foreach (var c in t.m_Children)
            {
                if (c.m_GameObject.m_Name == name) return c;
                var r = FindDeep(c, name);
                if (r != null) return r;
            }
            return null;
        }
    }

    /// <summary>Sends OnAnimatorMove and OnAnimatorIK(0) each frame to enabled scripts that have them, beside an enabled Animator.</summary>
    internal static class AnimatorMessages
    {
        static readonly Dictionary<Type, (MethodInfo move, MethodInfo ik)> s_Types = new Dictionary<Type, (MethodInfo, MethodInfo)>();
        static AnimatorMessages() { World.FrameHooks.Add(Tick); }
        internal static void Touch() { }

        static (MethodInfo move, MethodInfo ik) Lookup(Type t)
        {
            if (!s_Types.TryGetValue(t, out var r))
            {
                var move = MessageCache.FindMethod(t, "OnAnimatorMove", 0, false);
                var ik = MessageCache.FindMethod(t, "OnAnimatorIK", 1, false);
                if (ik != null && ik.GetParameters().Length != 1) ik = null;
                s_Types[t] = r = (move, ik);
            }
            return r;
        }
        static void Tick()
        {
            var w = World.Current;
            foreach (var mb in w.behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_EnableSent) continue;
                var (move, ik) = Lookup(mb.GetType());
                if (move == null && ik == null) continue;
                var anim = mb.m_GameObject.GetComponent<Animator>();
                if (anim == null || !anim.isActiveAndEnabled) continue;
                if (move != null) w.Call(mb, move, null);
                if (ik != null && !mb.m_Destroyed && mb.m_EnableSent) w.Call(mb, ik, 0);
            }
        }
    }
}
