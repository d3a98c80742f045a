// Stand-in for the Logitech Gaming SDK's C# wrapper (LogitechGSDK): a steering-wheel device with
// force feedback. No wheel is connected unless a test connects one with ConnectWheel.
using System.Text;

/// <summary>
/// Keeps, for each controller slot, whether a wheel is connected, its product name, the
/// controller properties and the forces being played. Every call about a slot without a wheel
/// fails (returns false), as does every call before LogiSteeringInitialize.
/// </summary>
public static class LogitechGSDK
{
    public const int LOGI_MAX_CONTROLLERS = 4;

    public const int LOGI_DEVICE_TYPE_WHEEL = 0;

    public struct LogiControllerPropertiesData
    {
        public bool forceEnable;
        public int overallGain;
        public int springGain;
        public int damperGain;
        public bool defaultSpringEnabled;
        public int defaultSpringGain;
        public bool combinePedals;
        public int wheelRange;
        public bool allowGameSettings;
    }

    /// <summary>What a connected wheel is doing.</summary>
    public class WheelState
    {
        public string productName;
        public LogiControllerPropertiesData properties;
        public int damperCoefficient;
        public bool damperPlaying;
        public int springOffset, springSaturation, springCoefficient;
        public bool springPlaying;
        public int constantForce;
        public bool constantPlaying;
        public int bumpyRoadMagnitude;
        public bool bumpyRoadPlaying;
    }

    static readonly object s_lock = new object();
    static readonly WheelState[] s_wheels = new WheelState[LOGI_MAX_CONTROLLERS];
    static bool s_initialized;
    static LogiControllerPropertiesData s_preferred = DefaultProperties();

    static LogiControllerPropertiesData DefaultProperties()
    {
        LogiControllerPropertiesData data = new LogiControllerPropertiesData();
        data.forceEnable = true;
        data.overallGain = 100;
        data.springGain = 100;
        data.damperGain = 100;
        data.defaultSpringGain = 100;
        data.wheelRange = 200;
        return data;
    }

    /// <summary>Stand-in only, for tests: connects a wheel in this slot, or with a null name disconnects it.</summary>
    public static void ConnectWheel(int index, string productName)
    {
        lock (s_lock)
        {
            if (index < 0 || index >= LOGI_MAX_CONTROLLERS) return;
            WheelState wheel = productName == null ? null : new WheelState();
            if (wheel != null)
            {
                wheel.productName = productName;
                wheel.properties = s_preferred;
            }
            s_wheels[index] = wheel;
        }
    }

    /// <summary>Stand-in only, for tests: the wheel in this slot, or null.</summary>
    public static WheelState Wheel(int index)
    {
        if (index < 0 || index >= LOGI_MAX_CONTROLLERS) return null;
        return s_wheels[index];
    }

    /// <summary>A connected wheel once the SDK is initialized, else null.</summary>
    static WheelState Active(int index)
    {
        return s_initialized ? Wheel(index) : null;
    }

    static int Clamp(int value, int min, int max)
    {
        return value < min ? min : value > max ? max : value;
    }

    /// <summary>
    /// The flag is ignored and the call always reports success in this stub; the real SDK uses it
    /// to decide whether XInput controllers are left out, and it can fail to initialize.
    /// </summary>
    public static bool LogiSteeringInitialize(bool ignoreXInputControllers)
    {
        lock (s_lock)
        {
            s_initialized = true;
            return true;
        }
    }

    /// <summary>True while the SDK is initialized.</summary>
    public static bool LogiUpdate()
    {
        lock (s_lock) return s_initialized;
    }

    public static bool LogiIsDeviceConnected(int index, int deviceType)
    {
        lock (s_lock) return deviceType == LOGI_DEVICE_TYPE_WHEEL && Active(index) != null;
    }

    public static bool LogiGetFriendlyProductName(int index, StringBuilder buffer, int bufferSize)
    {
        lock (s_lock)
        {
            WheelState wheel = Active(index);
            if (wheel == null || buffer == null || bufferSize <= 0) return false;
            string name = wheel.productName;
            if (name.Length > bufferSize - 1) name = name.Substring(0, bufferSize - 1);
            buffer.Clear();
            buffer.Append(name);
            return true;
        }
    }

    /// <summary>Properties asked for every wheel, taken on by connected wheels at once.</summary>
    public static bool LogiSetPreferredControllerProperties(LogiControllerPropertiesData properties)
    {
        lock (s_lock)
        {
            if (!s_initialized) return false;
            properties.overallGain = Clamp(properties.overallGain, 0, 150);
            properties.springGain = Clamp(properties.springGain, 0, 150);
            properties.damperGain = Clamp(properties.damperGain, 0, 150);
            properties.defaultSpringGain = Clamp(properties.defaultSpringGain, 0, 150);
            properties.wheelRange = Clamp(properties.wheelRange, 40, 900);
            s_preferred = properties;
            for (int i = 0; i < s_wheels.Length; i++) if (s_wheels[i] != null) s_wheels[i].properties = properties;
            return true;
        }
    }

    public static bool LogiGetCurrentControllerProperties(int index, ref LogiControllerPropertiesData properties)
    {
        lock (s_lock)
        {
            WheelState wheel = Active(index);
            if (wheel == null) return false;
            properties = wheel.properties;
            return true;
        }
    }

    /// <summary>
    /// The force-feedback calls here only record the clamped values and set a playing flag, so a
    /// test can read them back through Wheel; nothing moves, unlike the real SDK, which plays the
    /// effect on the connected wheel.
    /// </summary>
    public static bool LogiPlayDamperForce(int index, int coefficientPercentage)
    {
        lock (s_lock)
        {
            WheelState wheel = Active(index);
            if (wheel == null) return false;
            wheel.damperCoefficient = Clamp(coefficientPercentage, -100, 100);
            wheel.damperPlaying = true;
            return true;
        }
    }

    public static bool LogiPlaySpringForce(int index, int offsetPercentage, int saturationPercentage, int coefficientPercentage)
    {
        lock (s_lock)
        {
            WheelState wheel = Active(index);
            if (wheel == null) return false;
            wheel.springOffset = Clamp(offsetPercentage, -100, 100);
            wheel.springSaturation = Clamp(saturationPercentage, 0, 100);
            wheel.springCoefficient = Clamp(coefficientPercentage, -100, 100);
            wheel.springPlaying = true;
            return true;
        }
    }

    public static bool LogiPlayConstantForce(int index, int magnitudePercentage)
    {
        lock (s_lock)
        {
            WheelState wheel = Active(index);
            if (wheel == null) return false;
            wheel.constantForce = Clamp(magnitudePercentage, -100, 100);
            wheel.constantPlaying = true;
            return true;
        }
    }

    public static bool LogiPlayBumpyRoadEffect(int index, int magnitudePercentage)
    {
        lock (s_lock)
        {
            WheelState wheel = Active(index);
            if (wheel == null) return false;
            wheel.bumpyRoadMagnitude = Clamp(magnitudePercentage, 0, 100);
            wheel.bumpyRoadPlaying = true;
            return true;
        }
    }
}
