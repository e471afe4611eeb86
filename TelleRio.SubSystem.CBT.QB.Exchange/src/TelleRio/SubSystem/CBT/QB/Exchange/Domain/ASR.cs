/*
 * Links an attribute definition to an attribute set through their SIDs, with a sequence number and
 * an apply type, and can also carry the referenced AttributeDef and AttributeSet objects. The SID
 * properties and the object properties are stored separately. Setting AttributeDef leaves DefSID
 * unchanged, and the reverse holds too, so keeping them consistent is up to whoever fills the
 * object.
 */
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 属性设置关系
    /// </summary>
    public class ASR
    {
        /// <summary>
        /// 属性定义SID
        /// </summary>
        public string DefSID
        {
            get
            {
                return _defSID;
            }
            set
            {
                _defSID = value;
            }
        }

        /// <summary>
        /// 属性集合SID
        /// </summary>
        public string SetSID
        {
            get
            {
                return _setSID;
            }
            set
            {
                _setSID = value;
            }
        }

        /// <summary>
        /// 序号
        /// </summary>
        public int Seq
        {
            get
            {
                return _seq;
            }
            set
            {
                _seq = value;
            }
        }

        /// <summary>
        /// 应用类型
        /// </summary>
        public int ApplyType
        {
            get
            {
                return _applyType;
            }
            set
            {
                _applyType = value;
            }
        }

        /// <summary>
        /// 属性定义
        /// </summary>
        public virtual AttributeDef AttributeDef
        {
            // Virtual, like AttributeSet, so a subclass can override how the object is supplied.
            // Here it simply returns the stored reference.
            get
            {
                return _attributeDef;
            }
            set
            {
                _attributeDef = value;
            }
        }

        /// <summary>
        /// 属性集合
        /// </summary>
        public virtual AttributeSet AttributeSet
        {
            get
            {
                return _attributeSet;
            }
            set
            {
                _attributeSet = value;
            }
        }

        /// <summary>
        /// Until they are set, the SIDs are null and the integers are 0.
        /// </summary>
        private string _defSID, _setSID;
        private int _seq, _applyType;
        private AttributeDef _attributeDef;
        private AttributeSet _attributeSet;
    }
}
