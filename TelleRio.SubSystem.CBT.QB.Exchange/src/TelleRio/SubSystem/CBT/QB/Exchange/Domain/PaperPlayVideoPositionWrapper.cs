/*
 * Wraps a PaperPlayVideoPosition with an int view and implicit conversions to and from the enum.
 * The single field _PPVP backs both properties.
 */
using System;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 试卷播放语音视频位置包装类
    /// </summary>
    [Serializable]
    public class PaperPlayVideoPositionWrapper
    {
        /// <summary>
        /// 枚举值
        /// </summary>
        public PaperPlayVideoPosition EnumValue
        {
            get
            {
                return _PPVP;
            }
            set
            {
                _PPVP = value;
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        public int Value
        {
            get
            {
                return (int)_PPVP;
            }
            set
            {
                // The cast accepts any int, so Value stores whatever it is given, and reading it
                // back returns the same number.
                _PPVP = (PaperPlayVideoPosition)value;
            }
        }

        private PaperPlayVideoPosition _PPVP;

        public static implicit operator PaperPlayVideoPositionWrapper(PaperPlayVideoPosition ppvp)
        {
            return new PaperPlayVideoPositionWrapper() { EnumValue = ppvp };
        }

        public static implicit operator PaperPlayVideoPosition(PaperPlayVideoPositionWrapper ppvpw)
        {
            // A null wrapper converts to Left.
            if (ppvpw == null)
                return PaperPlayVideoPosition.Left;
            else
                return ppvpw.EnumValue;
        }
    }
}
