public partial class Tutorial : UnityEngine.MonoBehaviour {
    private string AltKey(string key) {
        // An alternate binding named "None" gets no label, so nothing is appended.
        if (InputSystem.InputController.GetKeyAction(key).AltKeyName == "None") {
            return "";
        }
        // Spaces pad both sides, so alternate name Q yields " (Q) ".
        return " (" + InputSystem.InputController.GetKeyAction(key).AltKeyName + ") ";
    }
}
