namespace TelleRio.Biz.Model.Attribute {
    using System;

    /// <summary>
    /// 二进制数据元素类
    /// </summary>
    [Serializable]
    public class BinaryValueElement : AttributeValueElement {
        /// <summary>
        /// 构造二进制数据元素实例
        /// </summary>
        public BinaryValueElement() {
        }

        /// <summary>
        /// 获取或设置二进制数据
        /// </summary>
        public Byte[] Value {
            get { return nv; }
            set { nv = value; }
        }

	    private Byte[] nv;

        public String TempFilePath {
            get { return nw; }
            set { nw = value; }
        }

	    private String nw;

        public String ExtName {
            get { return nx; }
            set { nx = value; }
        }

	    private String nx;

        /// <summary>
        /// 获得二进制数据的大小
        /// </summary>
        public Int64 Size {
            get { 
                // Size is the byte count of Value and is 0 when Value is null.
                return Value==null?0:Value.Length; 
            }
        }

        private String Memo {
            get { return ny; }
            set { ny = value; }
        }

	    private String ny;

        /// <summary>
        /// 获取当前值成员是否为空，具体表现为Value属性是否为null值
        /// </summary>
        public override Boolean IsEmpty {
            // An empty but non-null array is not treated as empty here, although Size reports 0
            // for it.
            get { return (this.Value == null); }
        }

        /// <summary>
        /// 获取数据值部分，封装的Value属性值
        /// </summary>
        /// <returns>二进制数据(可能为null值)</returns>
        public override Object GetValue() {
            return this.Value;
        }

        /// <summary>
        /// 设置属性值，调用时使用不要强制转换属性对象，在设置的内部会自动进行类型转换
        /// </summary>
        /// <param name="value">属性对象</param>
        /// <remarks>
        /// <para>建议调用时不要强制转换value，设置操作内部会自动进行类型转换，否则可能导致异常</para>
        /// <para>比如以下代码：
        /// <code>
        /// Decimal item1 = 123;
        /// element.SetValue(item1);  // 正确，因为传进去的是Object
        /// element.SetValue((Object)item1);  // 正确的
        /// element.SetValue(item1 as Object);  // 正确的
        /// element.SetValue((Object)(item1 as Object));  // 不正确的
        /// </code></para>
        /// </remarks>
        public override void SetValue(Object value) {
            // The direct cast throws InvalidCastException for anything that is not a byte array. A
            // null argument passes the cast and clears Value.
            this.Value = ((Byte[])value);
        }

        public override object Clone()
        {
            BinaryValueElement ele = new BinaryValueElement();
            // The array is cloned so that later edits to either element's bytes do not show up in
            // the other.
            ele.Value = (Value==null)?null:(byte[])(Value.Clone());
            ele.TempFilePath = TempFilePath;
            ele.ExtName = ExtName;
            // Sub-elements are cloned recursively, so the copy owns its own children.
            foreach (IAttributeValueElement ele2 in SubValueElements)
            {
                ele.SubValueElements.Add(ele2.Clone() as IAttributeValueElement);
            }
            return ele;
        }

        public override string ToString()
        {
            // A null Value yields an empty string. Otherwise the text embeds Size converted from
            // bytes to KB.
            if (Value == null)
                return String.Empty;
            else
                return "文件大小:"+(Size/1024.0).ToString("0.##")+"KB";
        }
    }
}
