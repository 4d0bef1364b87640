/*
 * Checks the start-up path against Settings.Default.Setting: the default text must read into known
 * values and write back unchanged, Main with four arguments must store servo 1, and a partial text
 * must leave other parts at the defaults of unitSettings().
 */
using NorteTo;
using NorteTo.Properties;
using Xunit;

namespace NorteTo.Tests
{
    /// <summary>
    /// The start: the unit read from and written back to Settings.Default.Setting.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void DefaultSettingReadsAsSkullRev5AndWritesBackUnchanged()
        {
            unitSettings unit = Program.ReadUnit(Settings.Default.Setting);

            // Exact equality means WriteUnit emits the parts in the order, separators and stored
            // limit units the default text uses.
            Assert.Equal(Settings.Default.Setting, Program.WriteUnit(unit));
            Assert.Equal("Skull Rev5", unit.ProjectName);
            Assert.Equal(8, unit.DMXAddress);
            Assert.Equal(new int[] { 15, 2, 254, 107, 189 }, new int[] { unit.Led.Address, unit.Led.Type, unit.Led.Red, unit.Led.Green, unit.Led.Blue });
            Assert.Equal(new int[] { 0, 1, 100 }, new int[] { unit.POWER.Address, unit.POWER.TimeOut, unit.POWER.TriggerLevel });
            Assert.Equal("Jaw", unit.SERVO[0].UserName);
            Assert.Equal(unitSettings.eServoType.HiRes180, unit.SERVO[0].Type);
            // HiRes180 limits read as half the stored 1000 and 1500, which holds only because
            // ReadUnit sets the limits before the Type.
            Assert.Equal(new int[] { 500, 750, 1000, 1500 }, new int[] { unit.SERVO[0].MinLimit, unit.SERVO[0].MaxLimit, unit.SERVO[0].rawMin, unit.SERVO[0].rawMax });
            Assert.Equal(30, unit.SERVO[15].Address);
        }

        [Fact]
        public void MainChangesAServoAndSavesIt()
        {
            try
            {
                Program.Main(new string[] { "1", "HiRes90", "300", "600" });

                // HiRes90 is written as type 4 and its limits 300 and 600 are stored doubled, max
                // first: 1200 then 600.
                Assert.Contains("\r\nServo,1,4,1,1200,600,128,Jaw\r\n", Settings.Default.Setting);
            }
            finally
            {
                // Main saves the setting, so resetting it keeps other tests reading the default
                // text.
                Settings.Default.Reset();
            }
        }

        [Fact]
        public void PartsTheTextDoesNotHoldKeepTheirDefaults()
        {
            unitSettings unit = Program.ReadUnit("Bench\r\nDMX Address,5");

            Assert.Equal(5, unit.DMXAddress);
            Assert.Equal(new int[] { 14, 2, 255, 107, 189 }, new int[] { unit.Led.Address, unit.Led.Type, unit.Led.Red, unit.Led.Green, unit.Led.Blue });
            Assert.Equal(new int[] { 0, 255, 1 }, new int[] { unit.POWER.Address, unit.POWER.TimeOut, unit.POWER.TriggerLevel });
            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(new int[] { 500, 2500, 128, (i + 1) * 6 }, new int[] { unit.SERVO[i].rawMin, unit.SERVO[i].rawMax, unit.SERVO[i].Trim, unit.SERVO[i].Port });
            }
            Assert.Equal("A", unit.SERVO[0].Label);
            Assert.Equal("P", unit.SERVO[15].Label);
        }
    }
}
