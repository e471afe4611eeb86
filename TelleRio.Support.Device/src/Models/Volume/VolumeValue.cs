/*
 * Wraps a volume percent and converts it to and from standard values through one shared convertor
 * that covers 0 to 100.
 */
namespace TelleRio.Support.Device.Models.Volume
{
    public class VolumeValue
    {
        public const int VOLUME_VALUE_PERCENT_ZERO = 0;
        public const int VOLUME_VALUE_PERCENT_50 = 50;
        public const int VOLUME_VALUE_PERCENT_100 = 100;

        private static readonly PercentVolumeValueConvertor _percentVolumeValueConvertor =
            new PercentVolumeValueConvertor(VOLUME_VALUE_PERCENT_ZERO, VOLUME_VALUE_PERCENT_100);

        /// <summary>
        /// For example, a value of 50 gives -2500 and 100 gives 0. Values outside 0 to 100 are
        /// clamped before conversion.
        /// </summary>
        public static int PercentToStandard(VolumeValue volumeValue)
        {
            return _percentVolumeValueConvertor.ConvertToStandard(volumeValue.Value);
        }

        public static VolumeValue StandardToPercent(int standardValue)
        {
            return new VolumeValue(_percentVolumeValueConvertor.ConvertFromStandard(standardValue));
        }

        public static VolumeValue Percent50()
        {
            return Make(VOLUME_VALUE_PERCENT_50);
        }

        public static VolumeValue Make(int value)
        {
            return new VolumeValue(value);
        }

        public int Value { get; protected set; }

        /// <summary>
        /// The value is stored as given; no range check happens until conversion.
        /// </summary>
        public VolumeValue(int value)
        {
            Value = value;
        }
    }
}
