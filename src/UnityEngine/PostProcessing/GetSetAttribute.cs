using UnityEngine;

namespace UnityEngine.PostProcessing
{
    // Emulate a property as an attribute because C# doesn't support that
    // Usage:
    //      [Get/Set("FieldName"), SerializeField] GetSetType m_FieldName;
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// name holds the property name given in the usage above. dirty is a public flag this class
        /// never reads.
        /// </summary>
        public readonly string name;
        public bool dirty;
        public GetSetAttribute(string name) { this.name = name; }
    }
}
