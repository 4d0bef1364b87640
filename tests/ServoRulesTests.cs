/*
 * Checks how structSERVO converts between the limits written and read in a type's display unit and
 * the stored rawMin and rawMax, and which range each type allows. The order matters: limits set
 * after Type are converted on the way in, while changing Type after the limits keeps the stored
 * values and only changes how they read.
 */
using NorteTo;
using Xunit;

namespace NorteTo.Tests
{
    /// <summary>
    /// The conversion rules of unitSettings.structSERVO, which every job rests on.
    /// </summary>
    public class ServoRulesTests
    {
        /// <summary>
        /// Raw types store the written limits unchanged, hi-res types store them doubled, and
        /// LowRes180 stores 0 and 128 as 500 and 1503.
        /// </summary>
        [Theory]
        [InlineData((byte)unitSettings.eServoType.RawMilliseconds, 600, 1201, 600, 1201, (int)unitSettings.RawMode.Min, (int)unitSettings.RawMode.Max)]
        [InlineData((byte)unitSettings.eServoType.ReverseRawMilliseconds, 600, 1201, 600, 1201, (int)unitSettings.RawMode.Min, (int)unitSettings.RawMode.Max)]
        [InlineData((byte)unitSettings.eServoType.HiRes180, 300, 600, 600, 1200, (int)unitSettings.HiResMode.Min, (int)unitSettings.HiResMode.Max)]
        [InlineData((byte)unitSettings.eServoType.ReverseHiRes180, 300, 600, 600, 1200, (int)unitSettings.HiResMode.Min, (int)unitSettings.HiResMode.Max)]
        [InlineData((byte)unitSettings.eServoType.HiRes90, 300, 600, 600, 1200, (int)unitSettings.HiResMode.Min, (int)unitSettings.HiResMode.Max)]
        [InlineData((byte)unitSettings.eServoType.ReverseHiRes90, 300, 600, 600, 1200, (int)unitSettings.HiResMode.Min, (int)unitSettings.HiResMode.Max)]
        [InlineData((byte)unitSettings.eServoType.LowRes180, 0, 128, 500, 1503, (int)unitSettings.LowResMode.Min, (int)unitSettings.LowResMode.Max)]
        public void LimitsAreWrittenInTheTypesUnitAndStoredRaw(byte bType, int iMin, int iMax, int iRawMin, int iRawMax, int iMinimum, int iMaximum)
        {
            unitSettings.structSERVO servo = new unitSettings.structSERVO();
            servo.Type = (unitSettings.eServoType)bType;
            servo.MinLimit = iMin;
            servo.MaxLimit = iMax;

            Assert.Equal(iRawMin, servo.rawMin);
            Assert.Equal(iRawMax, servo.rawMax);
            Assert.Equal(iMin, servo.MinLimit);
            Assert.Equal(iMax, servo.MaxLimit);
            Assert.Equal(iMinimum, servo.MinMinimum);
            Assert.Equal(iMaximum, servo.MaxMaximum);
        }

        [Theory]
        [InlineData((byte)unitSettings.eServoType.HiRes180, 600, 750)]
        [InlineData((byte)unitSettings.eServoType.LowRes180, 89, 128)]
        public void TypeChangedAfterTheLimitsReadsTheSameStoredValue(byte bType, int iMin, int iMax)
        {
            // The limits are written while the new struct still has its default type, which stores
            // 1201 and 1500 as given; HiRes180 then reads them halved with the remainder dropped,
            // 600 and 750, and LowRes180 as 89 and 128.
            unitSettings.structSERVO servo = new unitSettings.structSERVO();
            servo.MinLimit = 1201;
            servo.MaxLimit = 1500;
            servo.Type = (unitSettings.eServoType)bType;

            Assert.Equal(iMin, servo.MinLimit);
            Assert.Equal(iMax, servo.MaxLimit);
            Assert.Equal(1201, servo.rawMin);
            Assert.Equal(1500, servo.rawMax);
        }

        [Fact]
        public void UnknownTypeDropsWritesReadsStoredAndFallsBackToTheHiResRange()
        {
            unitSettings.structSERVO servo = new unitSettings.structSERVO();
            servo.MinLimit = 1000;
            servo.MaxLimit = 2000;
            // Type 7 is none of the named types: the writes that follow are dropped, the stored
            // 1000 and 2000 read back as they are, and the allowed range is 250 to 1250.
            servo.Type = (unitSettings.eServoType)7;
            servo.MinLimit = 300;
            servo.MaxLimit = 400;

            Assert.Equal(1000, servo.MinLimit);
            Assert.Equal(2000, servo.MaxLimit);
            Assert.Equal(250, servo.MinMinimum);
            Assert.Equal(1250, servo.MaxMaximum);
        }

        [Fact]
        public void MidPointUsesIntegerDivisionOfTheDisplayValues()
        {
            unitSettings.structSERVO servo = new unitSettings.structSERVO();
            servo.MinLimit = 500;
            servo.MaxLimit = 2502;
            // HiRes180 reads the stored 500 and 2502 as 250 and 1251, so the midpoint is 1501 / 2
            // = 750.
            servo.Type = unitSettings.eServoType.HiRes180;

            Assert.Equal(750, servo.MidPoint);
        }
    }
}
