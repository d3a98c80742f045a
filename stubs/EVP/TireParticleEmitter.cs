// Stand-in for Edy's Vehicle Physics (EVP): TireParticleEmitter. The game only names the type (in
// GroundMaterial, src/EVP/GroundMaterialManager.cs) and nothing draws here, so it has no members.
using UnityEngine;

namespace EVP
{
    /// <summary>Emits the tire smoke or dust of a ground material; the stand-in emits nothing.</summary>
    public class TireParticleEmitter : MonoBehaviour
    {
    }
}
