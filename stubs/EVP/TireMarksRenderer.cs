// Stand-in for Edy's Vehicle Physics (EVP): TireMarksRenderer. The game only names the type (in
// GroundMaterial, src/EVP/GroundMaterialManager.cs) and nothing draws here, so it has no members.
using UnityEngine;

namespace EVP
{
    /// <summary>Draws the tire marks of a ground material; the stand-in draws nothing.</summary>
    public class TireMarksRenderer : MonoBehaviour
    {
    }
}
