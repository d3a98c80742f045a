/*
 * Checks the input layer right after World.Start: the frames on which a key action is down, active
 * or up, the dead zone, sensitivity and inversion of an axis, saving and loading bindings, and the
 * gear and clutch flags of BusInput. Each test sets Host keys or axes, steps a frame and then
 * reads the action.
 */
using InputSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class InputTests
    {
        [Theory]
        [InlineData(KeyCode.Return)]
        [InlineData(KeyCode.KeypadEnter)]
        public void AKeyActionIsDownActiveAndUpOnTheRightFrames(KeyCode key)
        {
            World.Start();
            KeyAction submit = InputController.GetKeyAction("Submit");
            Assert.True(submit.Key == key || submit.AlternativeKey == key);

            // A key in either slot of Submit counts. The press frame gives down and active, the
            // next frame active only, the release frame up and inactive, and one frame later up is
            // cleared.
            Host.PressKey(key);
            Host.Step();
            Assert.True(submit.IsDown() && submit.IsActive() && !submit.IsUp());
            Host.Step();
            Assert.True(!submit.IsDown() && submit.IsActive());
            Host.ReleaseKey(key);
            Host.Step();
            Assert.True(submit.IsUp() && !submit.IsActive());
            Host.Step();
            Assert.False(submit.IsUp());
        }

        [Fact]
        public void AnAxisReadsZeroInsideItsDeadZoneAndScaledOutside()
        {
            World.Start();
            AxisAction axis = InputController.GetAxisAction("HorizontalGamepad");
            axis.SetDeadZone(0.2f);
            axis.SetSensivity(2f);
            axis.SetIsInverted(false);

            // With dead zone 0.2 and sensitivity 2, a raw 0.15 must read 0 and inactive, while a
            // raw 0.5 must read 1 to three places. Inverting must give -1 without another frame,
            // and Move Side must read 0.
            Host.SetAxis(axis.AxisName, 0.15f);
            Host.Step();
            Assert.Equal(0f, InputController.GetAxisActionValue("HorizontalGamepad"));
            Assert.False(axis.IsActive());

            Host.SetAxis(axis.AxisName, 0.5f);
            Host.Step();
            Assert.Equal(1f, InputController.GetAxisActionValue("HorizontalGamepad"), 3);
            axis.SetIsInverted(true);
            Assert.Equal(-1f, InputController.GetAxisActionValue("HorizontalGamepad"), 3);
            Assert.Equal(0f, InputController.GetAxisActionValue("Move Side"));
        }

        [Fact]
        public void ABindingSavedToPlayerPrefsComesBack()
        {
            World.Start();
            InputStorage storage = InputStorage.Singleton;
            KeyCode standard = InputController.GetKeyAction("Horn").Key;
            InputController.GetKeyAction("Horn").Key = KeyCode.G;
            InputStorage.SaveToPlayerPrefs();

            // Applying the last preset brings back the standard Horn key, so LoadFromPlayerPrefs
            // can be seen to restore the saved G.
            storage.ApplyPreset(storage.Presets[storage.Presets.Length - 1]);
            Assert.Equal(standard, InputController.GetKeyAction("Horn").Key);
            InputStorage.LoadFromPlayerPrefs();
            Assert.Equal(KeyCode.G, InputController.GetKeyAction("Horn").Key);
        }

        [Fact]
        public void BusInputReportsAGearRequestOnceAndTheClutchWhileHeld()
        {
            World.Start();
            // ResetValues(5) comes before any read, and ReadInput is called by hand after each
            // Step. The gear request shows on the first read only, activeGear stays 1, and
            // isClutchActive follows the held clutch key.
            BusInput.ResetValues(5);
            KeyCode first = InputController.GetKeyAction("FirstGear").Key;
            KeyCode clutch = InputController.GetKeyAction("Clutch").Key;

            Host.PressKey(clutch);
            Host.PressKey(first);
            Host.Step();
            BusInput.ReadInput();
            Assert.True(BusInput.isAnyGearInputActive);
            Assert.Equal(1, BusInput.activeGear);
            Assert.True(BusInput.isClutchActive);

            Host.Step();
            BusInput.ReadInput();
            Assert.False(BusInput.isAnyGearInputActive);
            Assert.Equal(1, BusInput.activeGear);

            Host.ReleaseKey(clutch);
            Host.Step();
            BusInput.ReadInput();
            Assert.False(BusInput.isClutchActive);
        }
    }
}
