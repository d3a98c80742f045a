/*
 * Maps physic materials to surface settings: each GroundMaterial pairs a physic material with tire
 * marks, particles, a surface type, grip and drag, and the manager finds an entry by linear
 * search.
 */
using UnityEngine;
namespace EVP
{
    [System.Serializable]
    public class GroundMaterial
    {
        public enum SurfaceType { Hard, Soft }
        public PhysicMaterial physicMaterial;
        public TireMarksRenderer marksRenderer;
        public TireParticleEmitter particleEmitter;
        public SurfaceType surfaceType;
        public float grip = 1f;
        public float drag = 0.1f;
    }

    public class GroundMaterialManager : MonoBehaviour
    {
        public GroundMaterial[] groundMaterials = new GroundMaterial[0];

        public GroundMaterial GetGroundMaterial(PhysicMaterial physicMaterial)
        {
            // Returns the first entry whose physicMaterial equals the argument, so later
            // duplicates are never reached; no match returns null.
            for (int i = 0, c = groundMaterials.Length; i < c; i++) if (groundMaterials[i].physicMaterial == physicMaterial) return groundMaterials[i];
            return null;
        }
    }
}
