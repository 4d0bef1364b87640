using System;
using NorteTo.Properties;

namespace NorteTo
{
    /// <summary>
    /// Start of the program. The unit is kept as text in Settings.Default.Setting, one part per
    /// line, in the form of that setting's default value.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// With the arguments channel, type, min and max, sets that servo and saves the unit.
        /// Shows the unit either way.
        /// </summary>
        internal static void Main(string[] args)
        {
            unitSettings unit = ReadUnit(Settings.Default.Setting);
            if (args.Length == 4)
            {
                int iServo = int.Parse(args[0]) - 1;
                // Type first, because the limit setters convert from its display unit.
                unit.SERVO[iServo].Type = Enum.Parse<unitSettings.eServoType>(args[1]);
                unit.SERVO[iServo].MinLimit = int.Parse(args[2]);
                unit.SERVO[iServo].MaxLimit = int.Parse(args[3]);
                Settings.Default.Setting = WriteUnit(unit);
                Settings.Default.Save();
            }
            ShowUnit(unit);
        }

        /// <summary>
        /// Reads a unit from its text. A part the text does not hold keeps the default of
        /// unitSettings().
        /// </summary>
        internal static unitSettings ReadUnit(string sText)
        {
            unitSettings unit = new unitSettings();
            string[] sLines = sText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            unit.ProjectName = sLines[0];
            for (int iLine = 1; iLine < sLines.Length; iLine++)
            {
                string[] sParts = sLines[iLine].Split(',');
                switch (sParts[0])
                {
                    case "DMX Address":
                        unit.DMXAddress = int.Parse(sParts[1]);
                        break;
                    case "LED":
                        unit.Led.Address = int.Parse(sParts[1]);
                        unit.Led.Type = byte.Parse(sParts[2]);
                        unit.Led.Red = byte.Parse(sParts[3]);
                        unit.Led.Green = byte.Parse(sParts[4]);
                        unit.Led.Blue = byte.Parse(sParts[5]);
                        break;
                    case "Power":
                        unit.POWER.Address = int.Parse(sParts[1]);
                        unit.POWER.TimeOut = byte.Parse(sParts[2]);
                        unit.POWER.TriggerLevel = byte.Parse(sParts[3]);
                        break;
                    case "Servo":
                        int iServo = int.Parse(sParts[1]) - 1;
                        unit.SERVO[iServo].Address = int.Parse(sParts[3]);
                        // The text holds stored units: set them while the servo is still of the
                        // raw type it has from unitSettings(), and set its Type after them.
                        unit.SERVO[iServo].MaxLimit = int.Parse(sParts[4]);
                        unit.SERVO[iServo].MinLimit = int.Parse(sParts[5]);
                        unit.SERVO[iServo].Trim = byte.Parse(sParts[6]);
                        unit.SERVO[iServo].UserName = sParts[7];
                        unit.SERVO[iServo].Type = (unitSettings.eServoType)byte.Parse(sParts[2]);
                        break;
                }
            }
            return unit;
        }

        /// <summary>
        /// Writes a unit as text in the form that ReadUnit reads, with the limits in stored units.
        /// </summary>
        internal static string WriteUnit(unitSettings unit)
        {
            string sText = unit.ProjectName
                + "\r\nDMX Address," + unit.DMXAddress
                + "\r\nLED," + unit.Led.Address + "," + unit.Led.Type + "," + unit.Led.Red + "," + unit.Led.Green + "," + unit.Led.Blue
                + "\r\nPower," + unit.POWER.Address + "," + unit.POWER.TimeOut + "," + unit.POWER.TriggerLevel;
            for (int i = 0; i < unit.SERVO.Length; i++)
            {
                sText += "\r\nServo," + (i + 1) + "," + (byte)unit.SERVO[i].Type + "," + unit.SERVO[i].Address + ","
                    + unit.SERVO[i].rawMax + "," + unit.SERVO[i].rawMin + "," + unit.SERVO[i].Trim + "," + unit.SERVO[i].UserName;
            }
            return sText;
        }

        static void ShowUnit(unitSettings unit)
        {
            Console.WriteLine(unit.ProjectName + ", DMX address " + unit.DMXAddress);
            Console.WriteLine("LED: address " + unit.Led.Address + ", type " + unit.Led.Type + ", colour " + unit.Led.Red + "/" + unit.Led.Green + "/" + unit.Led.Blue);
            Console.WriteLine("Power: address " + unit.POWER.Address + ", timeout " + unit.POWER.TimeOut + ", trigger level " + unit.POWER.TriggerLevel);
            for (int i = 0; i < unit.SERVO.Length; i++)
            {
                Console.WriteLine(unit.SERVO[i].Label + " " + unit.SERVO[i].UserName + ": " + unit.SERVO[i].Type
                    + " " + unit.SERVO[i].MinLimit + " to " + unit.SERVO[i].MaxLimit + ", mid " + unit.SERVO[i].MidPoint
                    + ", range " + unit.SERVO[i].MinMinimum + " to " + unit.SERVO[i].MaxMaximum
                    + ", address " + unit.SERVO[i].Address + ", trim " + unit.SERVO[i].Trim);
            }
        }
    }
}
