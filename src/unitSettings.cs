/*
 * Holds one unit's settings: a DMX address, a project name, a power-trigger record, an LED colour
 * record and sixteen servo records. Each servo keeps its limits in a single stored unit bounded by
 * RawMode, whatever its type. The servo's Type converts those limits on every read and write: raw
 * types pass them through, HiRes types halve and double them, and LowRes180 maps 500..2500 onto
 * 0..255. Because the conversion uses the current Type, Type must be set before the limits. The
 * constructor fills every record with defaults in that order.
 */
using System;

namespace NorteTo
{
    /// <summary>
    /// Instances are mutable and expose their nested records as public fields, so callers edit
    /// settings in place, for example settings.SERVO[3].Trim = 100.
    /// </summary>
    class unitSettings
    {

        /// <summary>
        /// Bounds in the HiRes unit, exactly half of RawMode's 500..2500, matching the halving done
        /// by MaxLimit and MinLimit for HiRes types.
        /// </summary>
        public enum HiResMode
        {
            Min = 250,
            Max = 1250
        }

        /// <summary>
        /// Byte-sized bounds for LowRes180: through the limit setters, 0 becomes a stored 500 and
        /// 255 a stored 2500.
        /// </summary>
        public enum LowResMode
        {
            Min = 0,
            Max = 255
        }

        /// <summary>
        /// Bounds of the stored unit that the private limit fields hold for every servo type.
        /// </summary>
        public enum RawMode
        {
            Min = 500,
            Max = 2500
        }

        /// <summary>
        /// Backed by byte with explicit values, and each Reverse member takes the next value after
        /// its base: ReverseHiRes180 = 3, HiRes90 = 4, ReverseHiRes90 = 5, ReverseRawMilliseconds =
        /// 1. RawMilliseconds is 0, so a default structSERVO starts as a raw type.
        /// </summary>
        public enum eServoType:byte
        {
            HiRes180 = 2,
            ReverseHiRes180,
            HiRes90,
            ReverseHiRes90,
            LowRes180 = 8,
            RawMilliseconds = 0,
            ReverseRawMilliseconds
        }

        /// <summary>
        /// A value type, so copying unitSettings.POWER into a local and editing the copy leaves the
        /// field unchanged.
        /// </summary>
        public struct structPOWER
        {
            private int iAddress;
            public int Address
            {
                get
                {
                    return iAddress;
                }

                set
                {
                    iAddress = value;
                }
            }

            private byte bTimeout;
            public byte TimeOut
            {
                get
                {
                    return bTimeout;
                }

                set
                {
                    bTimeout = value;
                }
            }

            private byte bTriggerLevel;
            public byte TriggerLevel
            {
                get
                {
                    return bTriggerLevel;
                }

                set
                {
                    bTriggerLevel = value;
                }
            }
        }

        /// <summary>
        /// Address, type byte and one byte per colour channel for the LED output.
        /// </summary>
        public struct structLED
        {
            private int iAddress;
            public int Address
            {
                get
                {
                    return iAddress;
                }

                set
                {
                    iAddress = value;
                }
            }

            private byte bType;
            public byte Type
            {
                get
                {
                    return bType;
                }

                set
                {
                    bType = value;
                }
            }

            private byte bRed;
            public byte Red
            {
                get
                {
                    return bRed;
                }

                set
                {
                    bRed = value;
                }
            }

            private byte bGreen;
            public byte Green
            {
                get
                {
                    return bGreen;
                }

                set
                {
                    bGreen = value;
                }
            }

            private byte bBlue;
            public byte Blue
            {
                get
                {
                    return bBlue;
                }

                set
                {
                    bBlue = value;
                }
            }

        }

        /// <summary>
        /// Limits are stored in the raw unit and converted through Type on each access. Set Type
        /// before MinLimit and MaxLimit. Changing Type afterwards makes the same stored values read
        /// differently; they are not converted.
        /// </summary>
        public struct structSERVO
        {
            private string sLabel;
            public string Label
            {
                get
                {
                    return sLabel;
                }

                set
                {
                    sLabel = value;
                }
            }
            private string sUserName;
            public string UserName
            {
                get
                {
                    return sUserName;
                }
                set
                {
                    sUserName = value;
                }
            }

            private int iAddress;
            public int Address
            {
                get
                {
                    return iAddress;
                }

                set
                {
                    iAddress = value;
                }
            }

            private byte bPort;
            public byte Port
            {
                get
                {
                    return bPort;
                }

                set
                {
                    bPort = value;
                }
            }

            private eServoType bType;
            public eServoType Type
            {
                get
                {
                    return bType;
                }

                set
                {
                    bType = value;
                }
            }

            /// <summary>
            /// Stored raw limits, written only by the MinLimit and MaxLimit setters.
            /// </summary>
            private int iMaxLimit;
            private int iMinLimit;

            /// <summary>
            /// Returns the stored value without conversion, unlike MaxLimit, which scales it by
            /// Type.
            /// </summary>
            public int rawMax
            {
                get
                {
                    return iMaxLimit;
                }
            }

            public int rawMin
            {
                get
                {
                    return iMinLimit;
                }
            }

            public int MaxLimit
            {
                get
                {
                    // HiRes types halve with Math.Round, which rounds a .5 to the even neighbour,
                    // so stored 1251 and 1253 both read as 626. LowRes180 maps 500..2500 to
                    // 0..255: a stored 1503 gives (1003 / 2000) * 255 = 127.88, which reads as
                    // 128.
                    switch (bType)
                    {
                        case eServoType.RawMilliseconds:
                            return iMaxLimit; //handle in hardware
                        case eServoType.ReverseRawMilliseconds:
                            return iMaxLimit; //handle in hardware
                        case eServoType.HiRes180:
                            return (int)Math.Round(iMaxLimit / 2d);
                        case eServoType.ReverseHiRes180:
                            return (int)Math.Round(iMaxLimit / 2d);
                        case eServoType.HiRes90:
                            return (int)Math.Round(iMaxLimit / 2d);
                        case eServoType.ReverseHiRes90:
                            return (int)Math.Round(iMaxLimit / 2d);
                        case eServoType.LowRes180:
                            return (int)Math.Round(((iMaxLimit - 500) / 2000d) * 255);
                        default:
                            return iMaxLimit;
                    }
                }

                set
                {
                    // HiRes types double the value, so 600 stores 1200. LowRes180 truncates
                    // instead of rounding: 128 gives 128 / 255 * 2000 = 1003.92, cast to 1003 and
                    // stored as 1503. There is no default case, so for a Type outside the listed
                    // members the assignment is dropped and the old limit stays.
                    switch (bType)
                    {
                        case eServoType.RawMilliseconds:
                            iMaxLimit = value;
                            break;
                        case eServoType.ReverseRawMilliseconds:
                            iMaxLimit = value;
                            break;
                        case eServoType.HiRes180:
                            iMaxLimit = value * 2;
                            break;
                        case eServoType.ReverseHiRes180:
                            iMaxLimit = value * 2;
                            break;
                        case eServoType.HiRes90:
                            iMaxLimit = value * 2;
                            break;
                        case eServoType.ReverseHiRes90:
                            iMaxLimit = value * 2;
                            break;
                        case eServoType.LowRes180:
                            iMaxLimit = (int)((value / 255d) * 2000d) + 500;
                            break;
                    }
                }
            }

            /// <summary>
            /// Same conversions as MaxLimit, applied to the lower stored limit.
            /// </summary>
            public int MinLimit
            {
                get
                {
                    switch (bType)
                    {
                        case eServoType.RawMilliseconds:
                            return iMinLimit; //handle in hardware
                        case eServoType.ReverseRawMilliseconds:
                            return iMinLimit; //handle in hardware
                        case eServoType.HiRes180:
                            return (int)Math.Round(iMinLimit / 2d);
                        case eServoType.ReverseHiRes180:
                            return (int)Math.Round(iMinLimit / 2d);
                        case eServoType.HiRes90:
                            return (int)Math.Round(iMinLimit / 2d);
                        case eServoType.ReverseHiRes90:
                            return (int)Math.Round(iMinLimit / 2d);
                        case eServoType.LowRes180:
                            return (int)Math.Round(((iMinLimit - 500) / 2000d) * 255);
                        default:
                            return iMinLimit;
                    }
                }

                set
                {
                    switch (bType)
                    {
                        case eServoType.RawMilliseconds:
                            iMinLimit = value;
                            break;
                        case eServoType.ReverseRawMilliseconds:
                            iMinLimit = value;
                            break;
                        case eServoType.HiRes180:
                            iMinLimit = value * 2;
                            break;
                        case eServoType.ReverseHiRes180:
                            iMinLimit = value * 2;
                            break;
                        case eServoType.HiRes90:
                            iMinLimit = value * 2;
                            break;
                        case eServoType.ReverseHiRes90:
                            iMinLimit = value * 2;
                            break;
                        case eServoType.LowRes180:
                            iMinLimit = (int)((value / 255d) * 2000d) + 500;
                            break;
                    }
                }
            }

            public int MidPoint
            {
                get
                {
                    // Computed in the current type's unit from the converted limits, using integer
                    // division: raw 500..2500 gives 1000 + 500 = 1500, and LowRes 0..255 gives 127
                    // + 0 = 127.
                    return ((MaxLimit-MinLimit) / 2) + MinLimit;
                }
            }

            /// <summary>
            /// Upper bound for the limit in the unit of the current Type: RawMode.Max,
            /// HiResMode.Max or LowResMode.Max. Unknown types fall back to the HiRes bound.
            /// </summary>
            public int MaxMaximum
            {
                get
                {
                    // Each bound is in the unit MaxLimit returns for that type, so the HiRes bound
                    // 1250 corresponds to a stored 2500.
                    switch (bType)
                    {
                        case eServoType.RawMilliseconds:
                            return (int)RawMode.Max;
                        case eServoType.ReverseRawMilliseconds:
                            return (int)RawMode.Max;
                        case eServoType.HiRes180:
                            return (int)HiResMode.Max;
                        case eServoType.ReverseHiRes180:
                            return (int)HiResMode.Max;
                        case eServoType.HiRes90:
                            return (int)HiResMode.Max;
                        case eServoType.ReverseHiRes90:
                            return (int)HiResMode.Max;
                        case eServoType.LowRes180:
                            return (int)LowResMode.Max;
                        default:
                            return (int)HiResMode.Max;
                    }
                }
            }

            /// <summary>
            /// Lower bound, matching MaxMaximum type by type. The unknown-type fallback is
            /// HiResMode.Min here too.
            /// </summary>
            public int MinMinimum
            {
                get
                {
                    // The LowRes180 lower bound 0 corresponds to a stored 500 through the MinLimit
                    // setter.
                    switch (bType)
                    {
                        case eServoType.RawMilliseconds:
                            return (int)RawMode.Min;
                        case eServoType.ReverseRawMilliseconds:
                            return (int)RawMode.Min;
                        case eServoType.HiRes180:
                            return (int)HiResMode.Min;
                        case eServoType.ReverseHiRes180:
                            return (int)HiResMode.Min;
                        case eServoType.HiRes90:
                            return (int)HiResMode.Min;
                        case eServoType.ReverseHiRes90:
                            return (int)HiResMode.Min;
                        case eServoType.LowRes180:
                            return (int)LowResMode.Min;
                        default:
                            return (int)HiResMode.Min;
                    }
                }
            }

            /// <summary>
            /// A byte, so trim is encoded around the constructor's default of 128 rather than as a
            /// signed value.
            /// </summary>
            private byte bTrim;
            public byte Trim
            {
                get
                {
                    return bTrim;
                }

                set
                {
                    bTrim = value;
                }
            }

            /// <summary>
            /// Not converted by Type, unlike the limits.
            /// </summary>
            private int iCurPos;
            public int CurPos
            {
                get
                {
                    return iCurPos;
                }

                set
                {
                    iCurPos = value;
                }
            }

            /// <summary>
            /// Never assigned by the constructor, so it starts at 0.
            /// </summary>
            private int iCurRate;
            public int CurRate
            {
                get
                {
                    return iCurRate;
                }

                set
                {
                    iCurRate = value;
                }
            }
        }

        private int iAddress;
        /// <summary>
        /// Backed by the class-level iAddress, which the constructor sets to 1. It is separate from
        /// the Address fields inside the nested records.
        /// </summary>
        public int DMXAddress
        {
            get
            {
                return iAddress;
            }

            set
            {
                iAddress = value;
            }
        }

        private string sProjectName;
        public string ProjectName
        {
            get
            {
                return sProjectName;
            }

            set
            {
                sProjectName = value;
            }
        }


        /// <summary>
        /// These are public fields of struct type, so settings.POWER.TimeOut = x edits the stored
        /// record directly, while reading POWER into a local yields a separate copy.
        /// </summary>
        public structPOWER POWER; //Settings for power trigger
        public structLED Led; //Common data for LED PWM
        public structSERVO[] SERVO; //Common data for servos

        /// <summary>
        /// ProjectName and every servo's UserName are left null.
        /// </summary>
        public unitSettings() //Initialize with default values
        {
            iAddress = 1;

            // Assigning default zeroes every field before the chosen values are set.
            POWER = default(structPOWER);
            POWER.Address = 0;
            POWER.TimeOut = 255;
            POWER.TriggerLevel = 1;

            Led = default(structLED);
            Led.Red = 255;
            Led.Green = 107;
            Led.Blue = 189;
            Led.Address = 14;
            Led.Type = 2;

            // Sixteen servos get addresses 0..15 and ports (i + 1) * 6, which is 6 for the first
            // and 96 for the last, so every port fits in a byte.
            SERVO = new structSERVO[16];
            for (int i = 0; i < 16; i++)
            {
                // Type is assigned first so the limit setters below store 500 and 2500 unchanged;
                // under a HiRes type the same calls would store 1000 and 5000.
                SERVO[i].Type = eServoType.RawMilliseconds;
                SERVO[i].Address = i;
                SERVO[i].Port = (byte)((i + 1) * 6);
                SERVO[i].MinLimit = (int)RawMode.Min; //Not a low res servo
                SERVO[i].MaxLimit = (int)RawMode.Max; //Not a low res servo
                SERVO[i].Trim = 128; //Zero trim
                SERVO[i].CurPos = 0;
            }
            // Labels run A to P in array order.
            SERVO[0].Label = "A";
            SERVO[1].Label = "B";
            SERVO[2].Label = "C";
            SERVO[3].Label = "D";
            SERVO[4].Label = "E";
            SERVO[5].Label = "F";
            SERVO[6].Label = "G";
            SERVO[7].Label = "H";
            SERVO[8].Label = "I";
            SERVO[9].Label = "J";
            SERVO[10].Label = "K";
            SERVO[11].Label = "L";
            SERVO[12].Label = "M";
            SERVO[13].Label = "N";
            SERVO[14].Label = "O";
            SERVO[15].Label = "P";
        }
    }
}
