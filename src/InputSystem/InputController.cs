namespace InputSystem
{
    /// <summary>
    /// Game-wide access to the live bindings of InputStorage.Singleton, looked up by action name.
    /// </summary>
    public static class InputController
    {
        /// <summary>
        /// The key action with this name, or null if no binding has that name.
        /// </summary>
        public static KeyAction GetKeyAction(string name)
        {
            KeyAction[] keys = InputStorage.Singleton.Keys;

            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i].Name == name)
                    return keys[i];
            }

            return null;
        }

        /// <summary>
        /// The axis action with this name, or null if no binding has that name.
        /// </summary>
        public static AxisAction GetAxisAction(string name)
        {
            AxisAction[] axis = InputStorage.Singleton.Axis;

            for (int i = 0; i < axis.Length; i++)
            {
                if (axis[i].Name == name)
                    return axis[i];
            }

            return null;
        }

        /// <summary>
        /// The processed value of the named axis action (see AxisAction); 0 for a name that no
        /// binding has.
        /// </summary>
        public static float GetAxisActionValue(string name)
        {
            AxisAction action = GetAxisAction(name);
            return action != null ? action.Value : 0f;
        }

        public static bool GetKeyActionIsDown(string name) => GetKeyAction(name).IsDown();

        public static bool GetKeyActionIsActive(string name) => GetKeyAction(name).IsActive();
    }
}
