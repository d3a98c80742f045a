using UnityEngine;

namespace InputSystem
{
    /// <summary>
    /// Manual gearbox input of the player's bus, read once per frame by ReadInput. Gears follow
    /// BusControl's convention: -1 reverse, 0 neutral, 1..N forward, where N is the bus's gear
    /// count given to ResetValues.
    /// </summary>
    public static class BusInput
    {
        /// <summary>
        /// The processed "Clutch" axis counts as pressed above this value.
        /// </summary>
        private const float ClutchAxisThreshold = 0.5f;

        private static readonly string[] forwardGearActions =
        {
            "FirstGear", "SecondGear", "ThirdGear", "FourthGear", "FifthGear", "SixthGear"
        };

        /// <summary>
        /// True while the "Clutch" key is held or the "Clutch" axis is pressed past half.
        /// </summary>
        public static bool isClutchActive;

        /// <summary>
        /// True only on the frame a gear is requested, so a held H-shifter button does not keep
        /// requesting (callers stall the engine when a request comes without the clutch).
        /// </summary>
        public static bool isAnyGearInputActive;

        /// <summary>
        /// The gear last requested.
        /// </summary>
        public static int activeGear;

        /// <summary>
        /// For an H-shifter whose gear buttons stay held while in gear: when set, releasing the
        /// last held gear button (FirstGear..SixthGear, ReverseGear) requests neutral, just like
        /// the NeutralGear button.
        /// </summary>
        public static bool neutralIsNoAction;

        private static int gearsCount;

        /// <summary>
        /// Starts a bus with gearsCount forward gears in neutral with no request pending.
        /// </summary>
        public static void ResetValues(int gearsCount)
        {
            BusInput.gearsCount = gearsCount;
            activeGear = 0;
            isAnyGearInputActive = false;
            isClutchActive = false;
        }

        /// <summary>
        /// Polls the clutch and gear actions. Direct gear buttons above the bus's gear count are
        /// ignored; UpGear and DownGear step from the last requested gear within -1..N. If several
        /// requests come in one frame, the last of: forward gears, neutral, reverse, up, down wins.
        /// </summary>
        public static void ReadInput()
        {
            AxisAction clutchAxis = InputController.GetAxisAction("Clutch");
            isClutchActive = InputController.GetKeyAction("Clutch").IsActive()
                || clutchAxis != null && clutchAxis.Value > ClutchAxisThreshold;

            isAnyGearInputActive = false;

            int forwardGears = Mathf.Min(gearsCount, forwardGearActions.Length);
            for (int i = 0; i < forwardGears; i++)
            {
                if (InputController.GetKeyAction(forwardGearActions[i]).IsDown())
                    RequestGear(i + 1);
            }

            if (InputController.GetKeyAction("NeutralGear").IsDown())
                RequestGear(0);

            if (InputController.GetKeyAction("ReverseGear").IsDown())
                RequestGear(-1);

            if (InputController.GetKeyAction("UpGear").IsDown())
                RequestGear(Mathf.Min(activeGear + 1, gearsCount));

            if (InputController.GetKeyAction("DownGear").IsDown())
                RequestGear(Mathf.Max(activeGear - 1, -1));

            if (neutralIsNoAction && !isAnyGearInputActive && activeGear != 0 && ShifterReleased(forwardGears))
                RequestGear(0);
        }

        private static void RequestGear(int gear)
        {
            activeGear = gear;
            isAnyGearInputActive = true;
        }

        /// <summary>
        /// True on the frame a shifter button is released while no other one is held.
        /// </summary>
        private static bool ShifterReleased(int forwardGears)
        {
            bool released = InputController.GetKeyAction("ReverseGear").IsUp();

            if (InputController.GetKeyAction("ReverseGear").IsActive())
                return false;

            for (int i = 0; i < forwardGears; i++)
            {
                KeyAction gear = InputController.GetKeyAction(forwardGearActions[i]);
                if (gear.IsActive())
                    return false;

                released |= gear.IsUp();
            }

            return released;
        }
    }
}
