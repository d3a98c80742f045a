/*
 * Builds one row of a key-binding settings screen. SetupByKeyAction stores the given KeyAction and
 * sets the row's label from the "language" value read through FileBasedPrefs. It then fills the
 * primary and alternative KeyButton with the action's current Key and AlternativeKey. Both buttons
 * get the same StartSetupKey callback, which passes the stored action, the flag it receives and
 * this row's OnEndKeySetup to Settings.singleton. Settings can call OnEndKeySetup with a KeyCode
 * to refresh the text of the button that the flag selects. SetupByKeyAction has to run before
 * either button is pressed, because StartSetupKey forwards whatever the keyAction field holds at
 * that moment.
 */
using UnityEngine;

namespace InputSystem.UI
{
    /// <summary>
    /// Extends SettingsEntry, and calls its inherited SetName as the only way it writes the row's
    /// label. On top of that it holds one bound KeyAction and two KeyButton references. It also
    /// sits between those buttons and Settings.singleton: presses go out through StartSetupKey, and
    /// results come back through OnEndKeySetup.
    /// </summary>
    public class KeyEntry : SettingsEntry
    {
        /// <summary>
        /// Written only by SetupByKeyAction and read only by StartSetupKey. It is null until setup
        /// has run. A later setup call overwrites it, so any button press after that forwards the
        /// new action, not the one the row was first built for.
        /// </summary>
        private KeyAction keyAction;

        /// <summary>
        /// Primary-key button, assigned in the Inspector because Unity serializes private fields
        /// marked with SerializeField. SetupByKeyAction dereferences it with no null check, so a
        /// row prefab with this reference left empty throws at the end of setup. OnEndKeySetup
        /// writes to it when its flag is false.
        /// </summary>
        [SerializeField]
        private KeyButton keyField;
        /// <summary>
        /// Alternative-key button, wired like keyField and likewise dereferenced unconditionally
        /// during setup. It shows keyAction.AlternativeKey, and OnEndKeySetup updates it only when
        /// its flag is true.
        /// </summary>
        [SerializeField]
        private KeyButton alternativeKeyField;

        /// <summary>
        /// Call this once per row after the row exists and before the user can press either button.
        /// The argument must not be null. It is stored first, then keyAction.Name is read in
        /// whichever branch runs and keyAction.Key at the end, so a null argument leaves the field
        /// null and throws a NullReferenceException before the buttons are wired. Calling it again
        /// on the same row sets the label again, updates both button texts and hands StartSetupKey
        /// to both buttons once more.
        /// </summary>
        public void SetupByKeyAction(KeyAction keyAction)
        {
            // The this qualifier is what separates the field from the parameter of the same name.
            // Without it the statement would assign the parameter to itself, and the field would
            // stay null, so every later StartSetupKey call would forward null to Settings.
            this.keyAction = keyAction;

            // The label language comes from the "language" entry in FileBasedPrefs, with an empty
            // default. It is compared by exact, ordinal, case-sensitive string equality against
            // thirteen codes in the fixed order ru, en, cz, cn, ko, es, br, it, fr, ro, tr, de,
            // pl. Each else-if calls GetString again instead of reusing one value. So "pl" needs
            // 13 reads, and a missing or unlisted value such as "" or "RU" also makes 13 reads
            // before reaching the final else, which shows keyAction.Name as it stands.
            if (FileBasedPrefs.GetString("language", "") == "ru")
            {
                // Russian branch, taken on the first comparison after a single read. The switch
                // compares keyAction.Name against 51 exact names and has no default case. A name
                // outside them triggers no SetName call, so the label keeps whatever it showed
                // before this method ran. The fallback to the raw name only applies when the
                // language code itself is unlisted, not when the action name is.
                switch (keyAction.Name)
                {
                    // Worked trace: with language "ru" and Name "Submit", the first comparison
                    // succeeds and this case calls SetName once. The break then ends the switch.
                    // Control skips every remaining language branch and continues at the button
                    // setup after the chain.
                    case "Submit": SetName("Принять"); break;
                    // The whole string must match, including case. "Cancel" is matched here, but
                    // an action named "cancel" would match no case in any branch, so in a listed
                    // language its label would not be set by this method at all.
                    case "Cancel": SetName("Меню паузы / Отмена"); break;
                    case "ShowCursor": SetName("Показать курсор"); break;
                    case "OutsideLight": SetName("Фары"); break;
                    case "InsideLight": SetName("Освещение салона"); break;
                    case "CabLight": SetName("Освещение кабины"); break;
                    // With language "ru" and Name "Horn", this is the only SetName call made, so
                    // the row shows this label. With an empty or unlisted language, the same
                    // action would instead show the plain text "Horn" taken from keyAction.Name in
                    // the final else.
                    case "Horn": SetName("Гудок"); break;
                    case "ChangeCameraView": SetName("Вид камеры"); break;
                    case "TurnLeftLight": SetName("Левые поворотники"); break;
                    case "TurnRightLight": SetName("Правые поворотники"); break;
                    case "EmergencyLights": SetName("Аварийные огни"); break;
                    case "Clutch": SetName("Сцепление"); break;
                    // FirstGear through SixthGear, NeutralGear and ReverseGear are eight separate
                    // names with one case each. Nothing is built from a gear number, so adding
                    // another gear action would need a new case in every one of the thirteen
                    // switches, or that action would go unlabelled in all listed languages.
                    case "FirstGear": SetName("Первая передача"); break;
                    case "SecondGear": SetName("Вторая передача"); break;
                    case "ThirdGear": SetName("Третья передача"); break;
                    case "FourthGear": SetName("Четвертая передача"); break;
                    case "FifthGear": SetName("Пятая передача"); break;
                    case "SixthGear": SetName("Шестая передача"); break;
                    case "NeutralGear": SetName("Нейтрал. передача"); break;
                    case "ReverseGear": SetName("Задняя передача"); break;
                    case "StartEngine": SetName("Завести мотор"); break;
                    // Door1 to Door4 each have their own case, and the digit is part of the
                    // matched string. An action named "Door5" would match nothing in any branch,
                    // so in a listed language its label would never be set here.
                    case "Door1": SetName("Передняя дверь"); break;
                    case "Door2": SetName("Вторая дверь"); break;
                    case "Door3": SetName("Третья дверь"); break;
                    case "Door4": SetName("Четвертая дверь"); break;
                    case "Wipers": SetName("Дворники"); break;
                    case "ReverseOnOff": SetName("Вкл/Выкл задний ход"); break;
                    case "ParkingBrake": SetName("Стояночный тормоз"); break;
                    case "ThrottleKeyboard": SetName("Газ (Клавиатура)"); break;
                    case "BrakeKeyboard": SetName("Тормоз (Клавиатура)"); break;
                    case "FreeCameraUp": SetName("Камеру вверх"); break;
                    case "FreeCameraDown": SetName("Камеру вниз"); break;
                    case "FreeCameraLeft": SetName("Камеру налево"); break;
                    case "FreeCameraRight": SetName("Камеру направо"); break;
                    case "ShowPath": SetName("Показать путь"); break;
                    // Because a string switch needs the whole value to be equal, this "Left" case
                    // and the earlier "TurnLeftLight" case never overlap, even though one name
                    // contains the other. The same holds for "Right" and "TurnRightLight".
                    case "Left": SetName("Налево"); break;
                    case "Right": SetName("Направо"); break;
                    case "Suspension": SetName("Подвеска"); break;
                    // Matching is exact down to each capital letter: the case reads
                    // "ReCenterForVr". An action named "RecenterForVR" or "ReCenterForVR" would
                    // fall through this switch with no label change.
                    case "ReCenterForVr": SetName("Центрирование для VR"); break;
                    case "CallWrecker": SetName("Вызвать эвакуатор"); break;
                    // Camera1 to Camera4 are four distinct cases, matched as whole strings.
                    // "Camera1" cannot match "Camera10", and the order of the cases has no effect
                    // on which one is chosen.
                    case "Camera1": SetName("Камера 1"); break;
                    case "Camera2": SetName("Камера 2"); break;
                    case "Camera3": SetName("Камера 3"); break;
                    case "Camera4": SetName("Камера 4"); break;
                    // UpGear and DownGear are independent of the numbered gear cases. No two cases
                    // share a body here, so every listed name leads to exactly one SetName call
                    // with its own string.
                    case "UpGear": SetName("Передача +"); break;
                    case "DownGear": SetName("Передача -"); break;
                    // Each case ends in break because C# does not allow control to fall from one
                    // non-empty case into the next. Removing a break is a compile error, not a
                    // silent fall-through into the following label.
                    case "PrintScreen": SetName("Снимок экрана HD 4k"); break;
                    case "PrintScreenFast": SetName("Снимок экрана быстрый"); break;
                    // "Map" and "Minimap" are matched separately, and neither is a prefix test. An
                    // action named "Map" only ever reaches this case, never the Minimap one.
                    case "Map": SetName("Карта"); break;
                    case "Minimap": SetName("Миникарта"); break;
                    // Radio is the last of the 51 cases in this switch. Because there is no
                    // default case, an unknown name leaves the switch having made no SetName call.
                    case "Radio": SetName("Радио"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "en")
            {
                // English branch, reached after one failed comparison and therefore two GetString
                // reads. Several labels here are identical to the action name, such as "Horn",
                // "Clutch", "Wipers", "Map" and "Radio". For those actions the row reads the same
                // whether the language is "en" or unlisted. It covers the same 51 names as the
                // Russian switch.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Submit"); break;
                    case "Cancel": SetName("Pause menu/Cancel"); break;
                    case "ShowCursor": SetName("Show Cursor"); break;
                    case "OutsideLight": SetName("Headlights"); break;
                    case "InsideLight": SetName("Interior lights"); break;
                    case "CabLight": SetName("Driver’s seat lighting"); break;
                    case "Horn": SetName("Horn"); break;
                    case "ChangeCameraView": SetName("Change Camera View"); break;
                    case "TurnLeftLight": SetName("Left turn signal"); break;
                    case "TurnRightLight": SetName("Right turn signal"); break;
                    case "EmergencyLights": SetName("Emergency Lights"); break;
                    case "Clutch": SetName("Clutch"); break;
                    case "FirstGear": SetName("First Gear"); break;
                    case "SecondGear": SetName("Second Gear"); break;
                    case "ThirdGear": SetName("Third Gear"); break;
                    case "FourthGear": SetName("Fourth Gear"); break;
                    case "FifthGear": SetName("Fifth Gear"); break;
                    case "SixthGear": SetName("Sixth Gear"); break;
                    case "NeutralGear": SetName("Neutral Gear"); break;
                    case "ReverseGear": SetName("Reverse Gear"); break;
                    case "StartEngine": SetName("Start Engine"); break;
                    case "Door1": SetName("First door"); break;
                    case "Door2": SetName("Second door"); break;
                    case "Door3": SetName("Third door"); break;
                    case "Door4": SetName("Fourth door"); break;
                    case "Wipers": SetName("Wipers"); break;
                    case "ReverseOnOff": SetName("Reverse On/Off"); break;
                    case "ParkingBrake": SetName("Parking Brake"); break;
                    case "ThrottleKeyboard": SetName("Throttle (Keyboard)"); break;
                    case "BrakeKeyboard": SetName("Brake (Keyboard)"); break;
                    case "FreeCameraUp": SetName("Free Camera Up"); break;
                    case "FreeCameraDown": SetName("Free Camera Down"); break;
                    case "FreeCameraLeft": SetName("Free Camera Left"); break;
                    case "FreeCameraRight": SetName("Free Camera Right"); break;
                    case "ShowPath": SetName("Show Path"); break;
                    case "Left": SetName("Left"); break;
                    case "Right": SetName("Right"); break;
                    case "Suspension": SetName("Suspension"); break;
                    case "ReCenterForVr": SetName("Reсenter for VR"); break;
                    case "CallWrecker": SetName("Call Tow Truck"); break;
                    case "Camera1": SetName("Camera 1"); break;
                    case "Camera2": SetName("Camera 2"); break;
                    case "Camera3": SetName("Camera 3"); break;
                    case "Camera4": SetName("Camera 4"); break;
                    case "UpGear": SetName("Gear +"); break;
                    case "DownGear": SetName("Gear -"); break;
                    case "PrintScreen": SetName("Screenshot HD 4k"); break;
                    case "PrintScreenFast": SetName("Screenshot fast"); break;
                    case "Map": SetName("Map"); break;
                    case "Minimap": SetName("Minimap"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "cz")
            {
                // Czech branch, selected only by the exact code "cz" after three GetString reads.
                // A stored "cs" or "CZ" matches no code in the chain, so every row shows raw
                // action names instead. The switch holds the same 51 names as the other branches.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Použit/Přijmout"); break;
                    case "Cancel": SetName("Menu pauzy/Zrušit"); break;
                    case "ShowCursor": SetName("Zobrazit kurzor"); break;
                    case "OutsideLight": SetName("Světlomety"); break;
                    case "InsideLight": SetName("Světla v interiéru"); break;
                    case "CabLight": SetName("Světla u řidiče"); break;
                    case "Horn": SetName("Klakson"); break;
                    case "ChangeCameraView": SetName("Změnit pohled kamery"); break;
                    case "TurnLeftLight": SetName("Levé směrové světlo"); break;
                    case "TurnRightLight": SetName("Pravé směrové světlo"); break;
                    case "EmergencyLights": SetName("Výstražná světla"); break;
                    case "Clutch": SetName("Spojka"); break;
                    case "FirstGear": SetName("První rychlostní stupeň"); break;
                    case "SecondGear": SetName("Druhý rychlostní stupeň"); break;
                    case "ThirdGear": SetName("Třetí rychlostní stupeň"); break;
                    case "FourthGear": SetName("Čtvrtý rychlostní stupeň"); break;
                    case "FifthGear": SetName("Pátý rychlostní stupeň"); break;
                    case "SixthGear": SetName("Šesté zařízení"); break;
                    case "NeutralGear": SetName("Neutrál"); break;
                    case "ReverseGear": SetName("Zpátečka"); break;
                    case "StartEngine": SetName("Nastartovat"); break;
                    case "Door1": SetName("První dveře"); break;
                    case "Door2": SetName("Druhé dveře"); break;
                    case "Door3": SetName("Třetí dveře"); break;
                    case "Door4": SetName("Čtvrté dveře"); break;
                    case "Wipers": SetName("Stěrače"); break;
                    case "ReverseOnOff": SetName("Zpátečka Zapnuta/vypnuta"); break;
                    case "ParkingBrake": SetName("Parkovací brzda"); break;
                    case "ThrottleKeyboard": SetName("Plyn (Klávesnice)"); break;
                    case "BrakeKeyboard": SetName("Brzda (Klávesnice)"); break;
                    case "FreeCameraUp": SetName("Volná kamera nahoru"); break;
                    case "FreeCameraDown": SetName("Volná kamera dolů"); break;
                    case "FreeCameraLeft": SetName("Volná kamera doleva"); break;
                    case "FreeCameraRight": SetName("Volná kamera doprava"); break;
                    case "ShowPath": SetName("Zobrazit trasu"); break;
                    case "Left": SetName("Doleva"); break;
                    case "Right": SetName("Doprava"); break;
                    case "Suspension": SetName("Odpružení"); break;
                    case "ReCenterForVr": SetName("Vycentrovat pro VR"); break;
                    case "CallWrecker": SetName("Přivolat odtahovku"); break;
                    case "Camera1": SetName("Kamera 1"); break;
                    case "Camera2": SetName("Kamera 2"); break;
                    case "Camera3": SetName("Kamera 3"); break;
                    case "Camera4": SetName("Kamera 4"); break;
                    case "UpGear": SetName("Rychlostní stupeň +"); break;
                    case "DownGear": SetName("Rychlostní stupeň -"); break;
                    case "PrintScreen": SetName("Snímek obrazovky HD 4K"); break;
                    case "PrintScreenFast": SetName("Rychlý snímek obrazovky"); break;
                    case "Map": SetName("Mapa"); break;
                    case "Minimap": SetName("Minimapa"); break;
                    case "Radio": SetName("Rádio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "cn")
            {
                // Chinese branch, selected by the exact code "cn" after three failed comparisons,
                // four reads in all. The labels are passed to SetName as ordinary C# string
                // literals. This method does nothing else about how non-Latin text is displayed.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("应用/接受"); break;
                    case "Cancel": SetName("暂停菜单/取消"); break;
                    case "ShowCursor": SetName("显示光标"); break;
                    case "OutsideLight": SetName("头灯"); break;
                    case "InsideLight": SetName("内部灯光"); break;
                    case "CabLight": SetName("驾驶员座椅照明"); break;
                    case "Horn": SetName("喇叭"); break;
                    case "ChangeCameraView": SetName("更改摄像机视图"); break;
                    case "TurnLeftLight": SetName("左转弯信号"); break;
                    case "TurnRightLight": SetName("右转弯信号"); break;
                    case "EmergencyLights": SetName("危险信号灯"); break;
                    case "Clutch": SetName("离合器"); break;
                    case "FirstGear": SetName("一挡"); break;
                    case "SecondGear": SetName("二挡"); break;
                    case "ThirdGear": SetName("三挡"); break;
                    case "FourthGear": SetName("四挡"); break;
                    case "FifthGear": SetName("第五档"); break;
                    case "SixthGear": SetName("第六档"); break;
                    case "NeutralGear": SetName("空挡"); break;
                    case "ReverseGear": SetName("倒挡"); break;
                    case "StartEngine": SetName("启动引擎"); break;
                    case "Door1": SetName("第一扇门"); break;
                    case "Door2": SetName("第二扇门"); break;
                    case "Door3": SetName("第三扇门"); break;
                    case "Door4": SetName("第四门"); break;
                    case "Wipers": SetName("雨刷器"); break;
                    case "ReverseOnOff": SetName("倒车开/关"); break;
                    case "ParkingBrake": SetName("驻车制动器"); break;
                    case "ThrottleKeyboard": SetName("节流阀（键盘）"); break;
                    case "BrakeKeyboard": SetName("制动器（键盘）"); break;
                    case "FreeCameraUp": SetName("自由摄像机向上"); break;
                    case "FreeCameraDown": SetName("自由摄像机向下"); break;
                    case "FreeCameraLeft": SetName("自由摄像机向左"); break;
                    case "FreeCameraRight": SetName("自由摄像机向右"); break;
                    case "ShowPath": SetName("显示路径"); break;
                    case "Left": SetName("左边"); break;
                    case "Right": SetName("右边"); break;
                    case "Suspension": SetName("悬浮液"); break;
                    case "ReCenterForVr": SetName("为VR设备重新定位中心"); break;
                    case "CallWrecker": SetName("呼叫拖车"); break;
                    case "Camera1": SetName("相机 1"); break;
                    case "Camera2": SetName("相机 2"); break;
                    case "Camera3": SetName("相机 3"); break;
                    case "Camera4": SetName("相机 4"); break;
                    case "UpGear": SetName("挡 +"); break;
                    case "DownGear": SetName("挡 -"); break;
                    case "PrintScreen": SetName("HD 4K截图"); break;
                    case "PrintScreenFast": SetName("快速截图"); break;
                    case "Map": SetName("地图"); break;
                    case "Minimap": SetName("小地图"); break;
                    case "Radio": SetName("收音机"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "ko")
            {
                // Korean branch for the code "ko", reached on the fifth read of the preference. As
                // in every branch, a name outside its 51 cases leaves the label untouched, and
                // control continues to the button setup after the chain.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("적용/수락"); break;
                    case "Cancel": SetName("일시정지 메뉴/취소"); break;
                    case "ShowCursor": SetName("커서 표"); break;
                    case "OutsideLight": SetName("전조등"); break;
                    case "InsideLight": SetName("차내등"); break;
                    case "CabLight": SetName("운전석 조명"); break;
                    case "Horn": SetName("경적"); break;
                    case "ChangeCameraView": SetName("카메라 시점 변경"); break;
                    case "TurnLeftLight": SetName("좌회전 신호"); break;
                    case "TurnRightLight": SetName("우회전 신호"); break;
                    case "EmergencyLights": SetName("비상등"); break;
                    case "Clutch": SetName("클러치"); break;
                    case "FirstGear": SetName("1단 기어"); break;
                    case "SecondGear": SetName("2단 기어"); break;
                    case "ThirdGear": SetName("3단 기어"); break;
                    case "FourthGear": SetName("4단 기어"); break;
                    case "FifthGear": SetName("다섯 번째 기어"); break;
                    case "SixthGear": SetName("여섯 번째 장치"); break;
                    case "NeutralGear": SetName("중립 기어"); break;
                    case "ReverseGear": SetName("후진 기어"); break;
                    case "StartEngine": SetName("엔진 시동"); break;
                    case "Door1": SetName("첫 번째 문"); break;
                    case "Door2": SetName("두 번째 문"); break;
                    case "Door3": SetName("세 번째 문"); break;
                    case "Door4": SetName("네 번째 문"); break;
                    case "Wipers": SetName("와이퍼"); break;
                    case "ReverseOnOff": SetName("후진 켜기/끄기"); break;
                    case "ParkingBrake": SetName("주차 브레이크"); break;
                    case "ThrottleKeyboard": SetName("스로틀 (키보드)"); break;
                    case "BrakeKeyboard": SetName("브레이크 (키보드)"); break;
                    case "FreeCameraUp": SetName("자유 시점 카메라 위로"); break;
                    case "FreeCameraDown": SetName("자유 시점 카메라 아래"); break;
                    case "FreeCameraLeft": SetName("자유 시점 카메라 왼쪽으"); break;
                    case "FreeCameraRight": SetName("자유 시점 카메라 오른쪽으"); break;
                    case "ShowPath": SetName("노선 보기"); break;
                    case "Left": SetName("왼쪽"); break;
                    case "Right": SetName("오른쪽"); break;
                    case "Suspension": SetName("서스펜션"); break;
                    // The method applies no length limit. Long labels such as this one are passed
                    // to SetName exactly as written, so any fitting or wrapping is left to SetName
                    // and the label it writes to.
                    case "ReCenterForVr": SetName("VR을 위해 시점을 다시 중앙으로 설정"); break;
                    case "CallWrecker": SetName("견인차 호출"); break;
                    case "Camera1": SetName("카메라 1"); break;
                    case "Camera2": SetName("카메라 2"); break;
                    case "Camera3": SetName("카메라 3"); break;
                    case "Camera4": SetName("카메라 4"); break;
                    case "UpGear": SetName("기어 +"); break;
                    case "DownGear": SetName("기어 -"); break;
                    case "PrintScreen": SetName("HD 4k 스크린샷"); break;
                    case "PrintScreenFast": SetName("빠른 스크린샷"); break;
                    case "Map": SetName("지도"); break;
                    case "Minimap": SetName("미니맵"); break;
                    case "Radio": SetName("라디오"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "es")
            {
                // Spanish branch for the code "es", reached after five failed comparisons, six
                // reads in all. A regional value such as "es-MX" would not match, because the test
                // is whole-string equality.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Aplicar/Aceptar"); break;
                    case "Cancel": SetName("Menú de Pausa/Cancelar"); break;
                    case "ShowCursor": SetName("Mostrar Cursor"); break;
                    case "OutsideLight": SetName("Luces Delanteras"); break;
                    case "InsideLight": SetName("Luces Interiores"); break;
                    case "CabLight": SetName("Luz del asiento del Conductor"); break;
                    case "Horn": SetName("Bocina"); break;
                    case "ChangeCameraView": SetName("Cambiar Cámara"); break;
                    case "TurnLeftLight": SetName("Luz direccional a la izquierda"); break;
                    case "TurnRightLight": SetName("Luz direccional a la derecha"); break;
                    case "EmergencyLights": SetName("Luces de Emergencia"); break;
                    case "Clutch": SetName("Embrague"); break;
                    case "FirstGear": SetName("Primer Cambio"); break;
                    case "SecondGear": SetName("Segundo Cambio"); break;
                    case "ThirdGear": SetName("Tercer Cambio"); break;
                    case "FourthGear": SetName("Cuarto Cambio"); break;
                    case "FifthGear": SetName("Quinta Cambio"); break;
                    case "SixthGear": SetName("Sexta Cambio"); break;
                    case "NeutralGear": SetName("Neutro"); break;
                    case "ReverseGear": SetName("Reversa"); break;
                    case "StartEngine": SetName("Encender Motor"); break;
                    case "Door1": SetName("Primera puerta"); break;
                    case "Door2": SetName("Segunda puerta"); break;
                    case "Door3": SetName("Tercera puerta"); break;
                    case "Door4": SetName("Cuartas puerta"); break;
                    case "Wipers": SetName("Limpia parabrisas"); break;
                    case "ReverseOnOff": SetName("Reversa Encendido/Apagado"); break;
                    case "ParkingBrake": SetName("Freno de parking"); break;
                    case "ThrottleKeyboard": SetName("Acelerador (Teclado)"); break;
                    case "BrakeKeyboard": SetName("Freno (Teclado)"); break;
                    case "FreeCameraUp": SetName("Cámara libre arriba"); break;
                    case "FreeCameraDown": SetName("Cámara libre abajo"); break;
                    case "FreeCameraLeft": SetName("Cámara libre izquierda"); break;
                    case "FreeCameraRight": SetName("Cámara libre derecha"); break;
                    case "ShowPath": SetName("Mostrar ruta"); break;
                    case "Left": SetName("Izquierda"); break;
                    case "Right": SetName("Derecha"); break;
                    case "Suspension": SetName("Suspensión"); break;
                    case "ReCenterForVr": SetName("Centrar de nuevo para VR"); break;
                    case "CallWrecker": SetName("Llamar a la grúa"); break;
                    case "Camera1": SetName("Cámara 1"); break;
                    case "Camera2": SetName("Cámara 2"); break;
                    case "Camera3": SetName("Cámara 3"); break;
                    case "Camera4": SetName("Cámara 4"); break;
                    case "UpGear": SetName("Cambio +"); break;
                    case "DownGear": SetName("Cambio -"); break;
                    case "PrintScreen": SetName("Captura de pantalla HD 4k"); break;
                    case "PrintScreenFast": SetName("Captura de pantalla rápida"); break;
                    case "Map": SetName("Mapa"); break;
                    case "Minimap": SetName("Mini Mapa"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "br")
            {
                // Branch for the code "br", reached on the seventh read. The comparison is exact,
                // so a stored "pt" or "pt-BR" does not select it and falls through to raw action
                // names.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Aceitar"); break;
                    case "Cancel": SetName("Pausado/Cancelar"); break;
                    case "ShowCursor": SetName("Mostrar seta do mouse"); break;
                    case "OutsideLight": SetName("Faróis"); break;
                    case "InsideLight": SetName("Luzes do interior"); break;
                    case "CabLight": SetName("Lâmpada do assento do motorista"); break;
                    case "Horn": SetName("Buzina"); break;
                    case "ChangeCameraView": SetName("Mudar ângulo da câmera"); break;
                    case "TurnLeftLight": SetName("Seta para esquerda"); break;
                    case "TurnRightLight": SetName("Seta para direita"); break;
                    case "EmergencyLights": SetName("Sinal de perigo"); break;
                    case "Clutch": SetName("Embreagem"); break;
                    case "FirstGear": SetName("Primeira marcha"); break;
                    case "SecondGear": SetName("Segunda marcha"); break;
                    case "ThirdGear": SetName("Terceira marcha"); break;
                    case "FourthGear": SetName("Quarta marcha"); break;
                    case "FifthGear": SetName("Quinta marcha"); break;
                    case "SixthGear": SetName("Sexta marcha"); break;
                    case "NeutralGear": SetName("Neutro"); break;
                    case "ReverseGear": SetName("Marcha Ré"); break;
                    case "StartEngine": SetName("Dar partida"); break;
                    case "Door1": SetName("Primeira porta"); break;
                    case "Door2": SetName("Segunda porta"); break;
                    case "Door3": SetName("Terceira porta"); break;
                    case "Door4": SetName("Quarto porta"); break;
                    case "Wipers": SetName("Limpador de parabrisa"); break;
                    case "ReverseOnOff": SetName("Marcha ré Ligar/Desligar"); break;
                    case "ParkingBrake": SetName("Freio de mão"); break;
                    case "ThrottleKeyboard": SetName("Acelerador"); break;
                    case "BrakeKeyboard": SetName("Freios"); break;
                    case "FreeCameraUp": SetName("Câmera livre cima"); break;
                    case "FreeCameraDown": SetName("Câmera livre baixo"); break;
                    case "FreeCameraLeft": SetName("Câmera livre esquerda"); break;
                    case "FreeCameraRight": SetName("Câmera livre Direita"); break;
                    case "ShowPath": SetName("Mostrar caminho"); break;
                    case "Left": SetName("Esquerda"); break;
                    case "Right": SetName("Direita"); break;
                    case "Suspension": SetName("Suspensão"); break;
                    case "ReCenterForVr": SetName("Recentralizar VR"); break;
                    case "CallWrecker": SetName("Call Tow Truck"); break;
                    case "Camera1": SetName("Câmera 1"); break;
                    case "Camera2": SetName("Câmera 2"); break;
                    case "Camera3": SetName("Câmera 3"); break;
                    case "Camera4": SetName("Câmera 4"); break;
                    case "UpGear": SetName("Marcha +"); break;
                    case "DownGear": SetName("Marcha -"); break;
                    case "PrintScreen": SetName("Screenshot HD 4k"); break;
                    case "PrintScreenFast": SetName("Screenshot fast"); break;
                    case "Map": SetName("Map"); break;
                    case "Minimap": SetName("Minimap"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "it")
            {
                // Italian branch for "it", reached on the eighth read. It has the same 51 case
                // names, so any action listed in one switch is listed in all of them.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Applica/Accetta"); break;
                    case "Cancel": SetName("Menu di pausa/Cancella"); break;
                    case "ShowCursor": SetName("Mostra cursore"); break;
                    case "OutsideLight": SetName("Fari"); break;
                    case "InsideLight": SetName("Luci interne"); break;
                    case "CabLight": SetName("Illuminazione del posto di guida"); break;
                    case "Horn": SetName("Clacson"); break;
                    case "ChangeCameraView": SetName("Cambia visuale camera"); break;
                    case "TurnLeftLight": SetName("Segnale di svolta a sinistra"); break;
                    case "TurnRightLight": SetName("Segnale di svolta a destra"); break;
                    case "EmergencyLights": SetName("Luci di emergenza"); break;
                    case "Clutch": SetName("Frizione"); break;
                    case "FirstGear": SetName("Prima marcia"); break;
                    case "SecondGear": SetName("Seconda marcia"); break;
                    case "ThirdGear": SetName("Terza marcia"); break;
                    case "FourthGear": SetName("Quarta marcia"); break;
                    case "FifthGear": SetName("Quinta marcia"); break;
                    case "SixthGear": SetName("Sesta marcia"); break;
                    case "NeutralGear": SetName("Marcia neutra"); break;
                    case "ReverseGear": SetName("Retromarcia"); break;
                    case "StartEngine": SetName("Avviare il motore"); break;
                    case "Door1": SetName("Prima porta"); break;
                    case "Door2": SetName("Seconda porta"); break;
                    case "Door3": SetName("Terza porta"); break;
                    case "Door4": SetName("Quarta porta"); break;
                    case "Wipers": SetName("Tergicristalli"); break;
                    case "ReverseOnOff": SetName("Retromarcia On/Off"); break;
                    case "ParkingBrake": SetName("Freno di stazionamento"); break;
                    case "ThrottleKeyboard": SetName("Manopola del gas(Tastiera)"); break;
                    case "BrakeKeyboard": SetName("Freno(Tastiera)"); break;
                    case "FreeCameraUp": SetName("Visuale libera Su"); break;
                    case "FreeCameraDown": SetName("Visuale libera Giù"); break;
                    case "FreeCameraLeft": SetName("Visuale libera Sinistra"); break;
                    case "FreeCameraRight": SetName("Visuale libera Destra"); break;
                    case "ShowPath": SetName("Mostra percorso"); break;
                    case "Left": SetName("Sinistra"); break;
                    case "Right": SetName("Destra"); break;
                    case "Suspension": SetName("Sospensione"); break;
                    case "ReCenterForVr": SetName("Ricentra per VR"); break;
                    case "CallWrecker": SetName("Chiama il carro attrezzi"); break;
                    case "Camera1": SetName("Camera 1"); break;
                    case "Camera2": SetName("Camera 2"); break;
                    case "Camera3": SetName("Camera 3"); break;
                    case "Camera4": SetName("Camera 4"); break;
                    case "UpGear": SetName("Marcia +"); break;
                    case "DownGear": SetName("Marcia -"); break;
                    case "PrintScreen": SetName("Screenshot HD 4k"); break;
                    case "PrintScreenFast": SetName("Screenshot veloce"); break;
                    case "Map": SetName("Mappa"); break;
                    case "Minimap": SetName("Minimappa"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "fr")
            {
                // French branch for "fr", reached on the ninth read. Labels are handed over as-is;
                // for example, the ReverseOnOff label here is far longer than its counterparts and
                // is not shortened by this method.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Appliquer/Accepter"); break;
                    case "Cancel": SetName("Pause/Annuler"); break;
                    case "ShowCursor": SetName("Afficher le curseur"); break;
                    case "OutsideLight": SetName("Phares"); break;
                    case "InsideLight": SetName("Éclairage intérieur"); break;
                    case "CabLight": SetName("Éclairage du siège du conducteur"); break;
                    case "Horn": SetName("Klaxon"); break;
                    case "ChangeCameraView": SetName("Modifier la vue de la caméra"); break;
                    case "TurnLeftLight": SetName("Clignotant gauche"); break;
                    case "TurnRightLight": SetName("Clignotant droit"); break;
                    case "EmergencyLights": SetName("Feux de détresse"); break;
                    case "Clutch": SetName("Embrayage"); break;
                    case "FirstGear": SetName("Première vitesse"); break;
                    case "SecondGear": SetName("Deuxième vitesse"); break;
                    case "ThirdGear": SetName("Troisième vitesse"); break;
                    case "FourthGear": SetName("Quatrième vitesse"); break;
                    case "FifthGear": SetName("Cinquième vitesse"); break;
                    case "SixthGear": SetName("Sixième vitesse"); break;
                    case "NeutralGear": SetName("Point mort"); break;
                    case "ReverseGear": SetName("Marche arrière"); break;
                    case "StartEngine": SetName("Démarrage du moteur"); break;
                    case "Door1": SetName("Première porte"); break;
                    case "Door2": SetName("Deuxième porte"); break;
                    case "Door3": SetName("Troisième porte"); break;
                    case "Door4": SetName("Quatrième porte"); break;
                    case "Wipers": SetName("Essuie-glace"); break;
                    case "ReverseOnOff": SetName("Activation/désactivation de la marche arrière"); break;
                    case "ParkingBrake": SetName("Frein de stationnement"); break;
                    case "ThrottleKeyboard": SetName("Régulateur de vitesse (clavier)"); break;
                    case "BrakeKeyboard": SetName("Frein (clavier)"); break;
                    case "FreeCameraUp": SetName("Caméra libre (haut)"); break;
                    case "FreeCameraDown": SetName("Caméra libre (bas)"); break;
                    case "FreeCameraLeft": SetName("Caméra libre (gauche)"); break;
                    case "FreeCameraRight": SetName("Caméra libre (droite)"); break;
                    case "ShowPath": SetName("Afficher le chemin"); break;
                    case "Left": SetName("Gauche"); break;
                    case "Right": SetName("Droite"); break;
                    case "Suspension": SetName("Suspension de véhicule"); break;
                    case "ReCenterForVr": SetName("Recentrer pour la VR"); break;
                    case "CallWrecker": SetName("Appeler la dépanneuse"); break;
                    case "Camera1": SetName("Caméra 1"); break;
                    case "Camera2": SetName("Caméra 2"); break;
                    case "Camera3": SetName("Caméra 3"); break;
                    case "Camera4": SetName("Caméra 4"); break;
                    case "UpGear": SetName("Vitesse +"); break;
                    case "DownGear": SetName("Vitesse -"); break;
                    case "PrintScreen": SetName("Capture d'écran 4K"); break;
                    case "PrintScreenFast": SetName("Capture d'écran rapide"); break;
                    case "Map": SetName("Carte"); break;
                    case "Minimap": SetName("Mini-carte"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "ro")
            {
                // Romanian branch for "ro", reached on the tenth read. Reaching it means the nine
                // earlier comparisons each failed and each called GetString again.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Aplicați/Acceptați"); break;
                    case "Cancel": SetName("Meniul pauză/Anulare"); break;
                    case "ShowCursor": SetName("Arată cursor"); break;
                    case "OutsideLight": SetName("Faruri"); break;
                    case "InsideLight": SetName("Lumini interior"); break;
                    case "CabLight": SetName("Scaunul șoferului iluminat"); break;
                    case "Horn": SetName("Claxon"); break;
                    case "ChangeCameraView": SetName("Schimbați câmpul vizual"); break;
                    case "TurnLeftLight": SetName("Semnalizare stânga"); break;
                    case "TurnRightLight": SetName("Semnalizare dreapta"); break;
                    case "EmergencyLights": SetName("Avarii"); break;
                    case "Clutch": SetName("Ambreiaj"); break;
                    case "FirstGear": SetName("Prima treaptă"); break;
                    case "SecondGear": SetName("A doua treaptă"); break;
                    case "ThirdGear": SetName("A treia treaptă"); break;
                    case "FourthGear": SetName("A patra treaptă"); break;
                    case "FifthGear": SetName("A cincea treaptă"); break;
                    case "SixthGear": SetName("A șasea treaptă"); break;
                    case "NeutralGear": SetName("Punctul neutru"); break;
                    case "ReverseGear": SetName("Treapta marșarier"); break;
                    case "StartEngine": SetName("Pornește motorul"); break;
                    case "Door1": SetName("Prima ușă"); break;
                    case "Door2": SetName("A doua ușă"); break;
                    case "Door3": SetName("A treia ușă"); break;
                    case "Door4": SetName("A patra ușă"); break;
                    case "Wipers": SetName("Ștergătoare"); break;
                    case "ReverseOnOff": SetName("Marșarier On/Off"); break;
                    case "ParkingBrake": SetName("Frână de parcare"); break;
                    case "ThrottleKeyboard": SetName("Accelerație (Tastatură)"); break;
                    case "BrakeKeyboard": SetName("Frână (Tastatură)"); break;
                    case "FreeCameraUp": SetName("Cameră vizuala sus"); break;
                    case "FreeCameraDown": SetName("Cameră vizuala jos"); break;
                    case "FreeCameraLeft": SetName("Cameră vizuala stanga"); break;
                    case "FreeCameraRight": SetName("Cameră vizuala dreapta"); break;
                    case "ShowPath": SetName("Afișare traseu"); break;
                    case "Left": SetName("Stânga"); break;
                    case "Right": SetName("Dreapta"); break;
                    case "Suspension": SetName("Suspensii"); break;
                    case "ReCenterForVr": SetName("Recentrare pentru ochelari VR"); break;
                    case "CallWrecker": SetName("Cheama Remorcarile Auto"); break;
                    case "Camera1": SetName("Cameră 1"); break;
                    case "Camera2": SetName("Cameră 2"); break;
                    case "Camera3": SetName("Cameră 3"); break;
                    case "Camera4": SetName("Cameră 4"); break;
                    case "UpGear": SetName("Treaptă +"); break;
                    case "DownGear": SetName("Treaptă -"); break;
                    case "PrintScreen": SetName("Screenshot HD 4k"); break;
                    case "PrintScreenFast": SetName("Screenshot rapid"); break;
                    case "Map": SetName("Map"); break;
                    case "Minimap": SetName("Minimap"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "tr")
            {
                // Turkish branch for "tr", reached on the eleventh read. The == operator on
                // strings is ordinal, so neither these comparisons nor the case-name matches
                // depend on the current culture. This holds even when it is Turkish, with its
                // special dotted and dotless i casing.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Onayla/Kabul et"); break;
                    case "Cancel": SetName("Duraklat/İptal et"); break;
                    case "ShowCursor": SetName("Fare imlecini göster"); break;
                    case "OutsideLight": SetName("Farlar"); break;
                    case "InsideLight": SetName("Araç içi ışıklar"); break;
                    case "CabLight": SetName("Sürücü koltuğunun ışığı"); break;
                    case "Horn": SetName("Korna"); break;
                    case "ChangeCameraView": SetName("Kamera Bakışını Değiştir"); break;
                    case "TurnLeftLight": SetName("Sola dönüş sinyali"); break;
                    case "TurnRightLight": SetName("Sağa dönüş sinyali"); break;
                    case "EmergencyLights": SetName("Tehlike ışıkları"); break;
                    case "Clutch": SetName("Debriyaj"); break;
                    case "FirstGear": SetName("Birinci Vites"); break;
                    case "SecondGear": SetName("İkinci Vites"); break;
                    case "ThirdGear": SetName("Üçüncü Vites"); break;
                    case "FourthGear": SetName("Dördüncü Vites"); break;
                    case "FifthGear": SetName("Beşinci Vites"); break;
                    case "SixthGear": SetName("Altıncı Vites"); break;
                    case "NeutralGear": SetName("Vitesi Boş Al"); break;
                    case "ReverseGear": SetName("Geri Vites"); break;
                    case "StartEngine": SetName("Motoru Çalıştır"); break;
                    case "Door1": SetName("Birinci Kapı"); break;
                    case "Door2": SetName("İkinci Kapı"); break;
                    case "Door3": SetName("Üçüncü Kapı"); break;
                    case "Door4": SetName("Dördüncü Kapı"); break;
                    case "Wipers": SetName("Silecekler"); break;
                    case "ReverseOnOff": SetName("Geri Vites Açık/Kapalı"); break;
                    case "ParkingBrake": SetName("Park Vitesi"); break;
                    case "ThrottleKeyboard": SetName("Gaz (Klavye)"); break;
                    case "BrakeKeyboard": SetName("Fren (Klavye)"); break;
                    case "FreeCameraUp": SetName("Serbest Kamera Yukarı"); break;
                    case "FreeCameraDown": SetName("Serbest Kamera Aşağı"); break;
                    case "FreeCameraLeft": SetName("Serbest Kamera Sola"); break;
                    case "FreeCameraRight": SetName("Serbest Kamera Sağa"); break;
                    case "ShowPath": SetName("Yolu Göster"); break;
                    case "Left": SetName("Sol"); break;
                    case "Right": SetName("Sağ"); break;
                    case "Suspension": SetName("Süspansiyon"); break;
                    case "ReCenterForVr": SetName("VR için merkeze alma"); break;
                    case "CallWrecker": SetName("Call Tow Truck"); break;
                    case "Camera1": SetName("Kamera 1"); break;
                    case "Camera2": SetName("Kamera 2"); break;
                    case "Camera3": SetName("Kamera 3"); break;
                    case "Camera4": SetName("Kamera 4"); break;
                    case "UpGear": SetName("Vites +"); break;
                    case "DownGear": SetName("Vites -"); break;
                    case "PrintScreen": SetName("Screenshot HD 4k"); break;
                    case "PrintScreenFast": SetName("Screenshot fast"); break;
                    case "Map": SetName("Map"); break;
                    case "Minimap": SetName("Minimap"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "de")
            {
                // German branch for "de", reached after eleven failed comparisons, twelve reads in
                // all. A stored "de" with surrounding spaces would not match, since nothing trims
                // the value.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Übernehmen"); break;
                    case "Cancel": SetName("Pausenmenü/Abbrechen"); break;
                    case "ShowCursor": SetName("Cursor anzeigen"); break;
                    case "OutsideLight": SetName("Scheinwerfer"); break;
                    case "InsideLight": SetName("Innenbeleuchtung"); break;
                    case "CabLight": SetName("Fahrersitzbeleuchtung"); break;
                    case "Horn": SetName("Hupe"); break;
                    case "ChangeCameraView": SetName("Kamerasicht ändern"); break;
                    case "TurnLeftLight": SetName("Linker Blinker"); break;
                    case "TurnRightLight": SetName("Rechter Blinker"); break;
                    case "EmergencyLights": SetName("Warnblinker"); break;
                    case "Clutch": SetName("Kupplung"); break;
                    case "FirstGear": SetName("Erster Gang"); break;
                    case "SecondGear": SetName("Zweiter Gang"); break;
                    case "ThirdGear": SetName("Dritter Gang"); break;
                    case "FourthGear": SetName("Vierter Gang"); break;
                    case "FifthGear": SetName("Fünfter Gang"); break;
                    case "SixthGear": SetName("Sechster Gang"); break;
                    case "NeutralGear": SetName("Leerlauf"); break;
                    case "ReverseGear": SetName("Rückwärtsgang"); break;
                    case "StartEngine": SetName("Motor starten"); break;
                    case "Door1": SetName("Erste Tür"); break;
                    case "Door2": SetName("Zweite Tür"); break;
                    case "Door3": SetName("Dritte Tür"); break;
                    case "Door4": SetName("Vierte Tür"); break;
                    case "Wipers": SetName("Scheibenwischer"); break;
                    case "ReverseOnOff": SetName("Umkehren On/Off"); break;
                    case "ParkingBrake": SetName("Handbremse"); break;
                    case "ThrottleKeyboard": SetName("Drosseln (Tastatur)"); break;
                    case "BrakeKeyboard": SetName("Bremse (Tastatur)"); break;
                    case "FreeCameraUp": SetName("Freie Kamera Hoch"); break;
                    case "FreeCameraDown": SetName("Freie Kamera Runter"); break;
                    case "FreeCameraLeft": SetName("Freie Kamera Links"); break;
                    case "FreeCameraRight": SetName("Freie Kamera Rechts"); break;
                    case "ShowPath": SetName("Weg anzeigen"); break;
                    case "Left": SetName("Links"); break;
                    case "Right": SetName("Rechts"); break;
                    case "Suspension": SetName("Suspension"); break;
                    case "ReCenterForVr": SetName("Wiedereintritt für VR"); break;
                    case "CallWrecker": SetName("Abschleppwagen rufen"); break;
                    case "Camera1": SetName("Kamera 1"); break;
                    case "Camera2": SetName("Kamera 2"); break;
                    case "Camera3": SetName("Kamera 3"); break;
                    case "Camera4": SetName("Kamera 4"); break;
                    case "UpGear": SetName("Gang +"); break;
                    case "DownGear": SetName("Gang -"); break;
                    case "PrintScreen": SetName("Screenshot HD 4k"); break;
                    case "PrintScreenFast": SetName("Schneller Screenshot"); break;
                    case "Map": SetName("Karte"); break;
                    case "Minimap": SetName("Minikarte"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else if (FileBasedPrefs.GetString("language", "") == "pl")
            {
                // Polish branch for "pl", the last listed code, reached on the thirteenth read. If
                // this comparison also fails, the final else passes keyAction.Name straight to
                // SetName. That is the only path in which the raw action name becomes the label.
                switch (keyAction.Name)
                {
                    case "Submit": SetName("Zatwierdź"); break;
                    case "Cancel": SetName("Zatrzymaj menu/Anuluj"); break;
                    case "ShowCursor": SetName("Pokaż kursor"); break;
                    case "OutsideLight": SetName("Światło na zewnątrz"); break;
                    case "InsideLight": SetName("Światła wewnętrzne"); break;
                    case "CabLight": SetName("Światło kabiny"); break;
                    case "Horn": SetName("Klakson"); break;
                    case "ChangeCameraView": SetName("Zmiana kamery"); break;
                    case "TurnLeftLight": SetName("Kierunkowskaz w lewo"); break;
                    case "TurnRightLight": SetName("Kierunkowskaz w prawo"); break;
                    case "EmergencyLights": SetName("Światła awaryjne"); break;
                    case "Clutch": SetName("Sprzęgło"); break;
                    case "FirstGear": SetName("Pierwszy bieg"); break;
                    case "SecondGear": SetName("Drugi bieg"); break;
                    case "ThirdGear": SetName("Trzeci bieg"); break;
                    case "FourthGear": SetName("Czwarty bieg"); break;
                    case "FifthGear": SetName("Piąty bieg"); break;
                    case "SixthGear": SetName("Szósty bieg"); break;
                    case "NeutralGear": SetName("Bieg neutralny"); break;
                    case "ReverseGear": SetName("Wsteczny bieg"); break;
                    case "StartEngine": SetName("Start silnika"); break;
                    case "Door1": SetName("Drzwi wejściowe"); break;
                    case "Door2": SetName("Drugie drzwi"); break;
                    case "Door3": SetName("Trzecie drzwi"); break;
                    case "Door4": SetName("Czwarte drzwi"); break;
                    case "Wipers": SetName("Wycieraczki"); break;
                    case "ReverseOnOff": SetName("Odwrócone Tak/Nie"); break;
                    case "ParkingBrake": SetName("Hamulec postojowy"); break;
                    case "ThrottleKeyboard": SetName("Przepustnica (klawiatura)"); break;
                    case "BrakeKeyboard": SetName("Hamulec (klawiatura)"); break;
                    case "FreeCameraUp": SetName("Wolna kamera - w górę"); break;
                    case "FreeCameraDown": SetName("Wolna kamera - w dół"); break;
                    case "FreeCameraLeft": SetName("Wolna kamera - w lewo"); break;
                    case "FreeCameraRight": SetName("Wolna kamera - w prawo"); break;
                    case "ShowPath": SetName("Pokaż ścieżkę"); break;
                    case "Left": SetName("Lewo"); break;
                    case "Right": SetName("Prawo"); break;
                    case "Suspension": SetName("Zawieszenie"); break;
                    case "ReCenterForVr": SetName("Centruj (VR)"); break;
                    case "CallWrecker": SetName("Wezwij serwis"); break;
                    case "Camera1": SetName("Kamera 1"); break;
                    case "Camera2": SetName("Kamera 2"); break;
                    case "Camera3": SetName("Kamera 3"); break;
                    case "Camera4": SetName("Kamera 4"); break;
                    case "UpGear": SetName("Bieg +"); break;
                    case "DownGear": SetName("Bieg -"); break;
                    case "PrintScreen": SetName("Screenshot HD 4k"); break;
                    case "PrintScreenFast": SetName("Screenshot fast"); break;
                    case "Map": SetName("Map"); break;
                    case "Minimap": SetName("Minimap"); break;
                    case "Radio": SetName("Radio"); break;
                }
            }
            
            else SetName(keyAction.Name);
        
            // Runs after whichever branch executed, including one where no SetName call happened,
            // so the primary button always shows the stored Key. Both buttons receive the same
            // StartSetupKey method, and nothing here tells them apart. Which binding gets edited
            // depends only on the bool each KeyButton passes when it invokes the callback.
            keyField.SetActualKeyText(keyAction.Key);
            // StartSetupKey is passed as a method group, so each button holds a delegate bound to
            // this row instance. A press always reaches this row's StartSetupKey, and through it
            // the action currently stored in this row.
            keyField.SetKeyPressAction(StartSetupKey);

            // Set independently of the primary button, so the order of these two pairs has no
            // effect. Each button shows its own binding taken from the same stored KeyAction.
            alternativeKeyField.SetActualKeyText(keyAction.AlternativeKey);
            alternativeKeyField.SetKeyPressAction(StartSetupKey);
        }

        /// <summary>
        /// Private and reached only through the delegates given to the two KeyButtons. It adds the
        /// stored keyAction and this row's OnEndKeySetup to the flag it received, then forwards all
        /// three to Settings.singleton. If that static reference is null when a button is pressed,
        /// the call throws here.
        /// </summary>
        private void StartSetupKey(bool isAlternative)
        {
            // OnEndKeySetup is passed as a method group, so Settings receives a delegate bound to
            // this row. A result delivered through it updates this row's buttons and no other
            // row's.
            Settings.singleton.StartSetupKey(keyAction, isAlternative, OnEndKeySetup);
        }

        /// <summary>
        /// The callback handed to Settings.singleton.StartSetupKey, and also public. It only
        /// changes displayed text and does not write key into keyAction, so this method by itself
        /// changes no stored binding. The flag picks the target: true updates alternativeKeyField,
        /// false updates keyField, and the other button keeps its current text.
        /// </summary>
        public void OnEndKeySetup(KeyCode key, bool isAlternative)
        {
            // For example, a call with KeyCode.H and true sets alternativeKeyField's text from
            // KeyCode.H and leaves keyField as it was. The same call with false updates keyField
            // instead. The flag should be the one StartSetupKey received, so the text lands on the
            // button that was pressed.
            if (isAlternative) alternativeKeyField.SetActualKeyText(key);
            else keyField.SetActualKeyText(key);
        }
    }
}
