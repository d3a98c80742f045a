/*
 * Serializable holder grouping a name, an AxisEntry and an integer index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace InputSystem.UI
{
    [Serializable]
    public class ControllAxisParametre
    {
        public string name;

        public AxisEntry axisEntry;

        public int index;
    }
}
