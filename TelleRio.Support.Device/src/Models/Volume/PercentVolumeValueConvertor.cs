/*
 * Maps a percent between MinPercent and MaxPercent onto standard values from -5000 up to 0 and
 * back, clamping input that falls outside the range.
 */
namespace TelleRio.Support.Device.Models.Volume
{
    public class PercentVolumeValueConvertor
    {
        public int MinPercent { get; private set; }
        public int MaxPercent { get; private set; }

        public PercentVolumeValueConvertor(int minPercent, int maxPercent)
        {
            MinPercent = minPercent;
            MaxPercent = maxPercent;
        }

        public int ConvertToStandard(int volumeValue)
        {
            // With a range of 0 to 100: 50 gives val 50 and a result of -2500; 100 gives 0; -10 is
            // clamped to 0 and gives -5000.
            int val = 100 * (volumeValue - MinPercent) / (MaxPercent - MinPercent);
            val = (val < 0) ? 0 : (val > 100 ? 100 : val);
            return (100 - val) * 50 * -1;
        }

        public int ConvertFromStandard(int standardValue)
        {
            // Reverses the mapping. -2500 becomes 2500/50 = 50, which maps back to 50 percent.
            // Integer division truncates, so -2525 also gives 50.
            int val = 100 - standardValue * -1 / 50;
            val = (val < 0) ? 0 : (val > 100 ? 100 : val);
            return MinPercent + (MaxPercent - MinPercent) * val / 100;
        }
    }
}
