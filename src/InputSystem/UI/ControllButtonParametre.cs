/*
 * Serializable holder grouping a name, a KeyEntry and an integer index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    [Serializable]
    public class ControllButtonParametre
    {
        public string name;

        public KeyEntry keyEntry;

        public int index;
    }
}
