/*
 * Holds a named attribute whose value is a list of strings. A definition object supplies the
 * defaults, checks and string conversion. Two forms of the value are kept side by side: the
 * editable string collection behind InnerValue and the typed value in val. Any edit to the
 * collection rebuilds val from the strings. InitValueFromSingleString works the other way: it
 * parses a string into val and then refills the collection from it.
 */
using System;
using TelleRio.Biz.Model.Attribute.Def;
namespace TelleRio.Biz.Model.Attribute.Imp
{
    #region 特别类描述
    /// <summary>
    /// 特别类描述为可变字符串属性，属性值列表为字符串实现。适配标注类图属性，名称为属性编号属性类型为字符，取值比较固定的属性。
    /// </summary>
    #endregion
    public sealed class ListOfCharAttribute :IAttribute<CharsValueElement>, IAttribute, ICloneable
    {
        #region 成员定义

 
        /// <summary>
        /// Stays null until InitilizeValue, a collection edit or a successful
        /// InitValueFromSingleString sets it; CleanValue makes it null again.
        /// </summary>
        private AttributeValue<CharsValueElement> val;
        private ListOfCharAttributeDef defination;
        /// <summary>
        /// Keeps the element strings of val as an editable list; an edit made through InnerValue
        /// fires chars_CollectionChanged.
        /// </summary>
        FixupCollection<string> chars = new FixupCollection<string>();
        private string name;

       
        #endregion

         #region 构造函数

        /// <summary>
        /// 默认构造一个属性值列表为字符的属性
        /// </summary>
        /// <param name="name">特性名</param>
        public ListOfCharAttribute(string name):this(name,new ListOfCharAttributeDef())
        { }

        public ListOfCharAttribute(string name, ListOfCharAttributeDef defination)
        {
            if (name == null)
                throw new ArgumentNullException("The name argument can not be null!");
            if (defination == null)
                throw new ArgumentNullException("The defination argument can not be null!");
            this.Name = name;
            this.defination = defination;
            // No value exists yet after construction; from here on, each edit made through
            // InnerValue rebuilds val.
            this.chars.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(chars_CollectionChanged);
        }

        public ListOfCharAttributeDef Defination
        {
            get { return defination; }
        }

        private void chars_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The value is rebuilt from an empty NewValue rather than patched, so val then holds
            // exactly the current strings in order; for example, adding "c" to ["a","b"] leaves
            // val with three elements a, b, c. The false argument keeps the default value out of
            // the rebuild.
            this.InitilizeValue(false);
            foreach (var vm in this.chars)
            {
                val.Add(new CharsValueElement { Value = vm });
            }
        }
        #endregion

        #region IAttribute<CharsValueElement>实现

       /// <summary>
       /// 属性的内在值
       /// </summary>
        public FixupCollection<string> InnerValue
        {
            get
            {
                return chars;
            }
        }
        /// <summary>
        /// 属性是否拥有值
        /// </summary>  
        public bool HasValue
        {
            get
            {
                IAttributeValue av = this.ObtainValue();
                // Reports false both when no value has been set (val is null) and when the value
                // has no elements.
                return (av != null && av.IsEmpty == false);
            }
        }

        /// <summary>
        /// 属性名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 显示的文本
        /// </summary>
        public string DisplayText
        {
            get { return ListOfCharAttributeDef.GetElementsDisplayText(val); }
        }

        /// <summary>
        /// 是否包含元素约束
        /// </summary>
        public bool HasElementConstraint
        {
            get { return defination.HasElementConstraint; }
        }

        /// <summary>
        /// 是否包含定义域
        /// </summary>
        public bool HasDomain
        {
            get { return defination.HasDomain; }
        }

        /// <summary>
        /// 是否包含默认值
        /// </summary>
        public bool HasDefalutValue
        {
            get { return defination.HasDefalutValue; }
        }

        public IAttributeDefination ObtainDefination()
        {
            return defination;
        }

        public IAttributeValue ObtainValue()
        {
            // Callers get a clone, so changing the returned value does not touch val; use Value
            // for the live instance.
            return (val == null ? null : val.Clone() as AttributeValue<CharsValueElement>);
        }

        /// <summary>
        /// Passing true only matters when the definition has a default; otherwise both paths start
        /// from NewValue. The chars collection is not refilled here, so it can differ from val
        /// until its next edit.
        /// </summary>
        public void InitilizeValue(bool isSetDefault = false)
        {
            if (isSetDefault && defination.HasDefalutValue)
            {
                val = defination.DefaultValue.Clone() as AttributeValue<CharsValueElement>;
            }
            else
            {
                val = defination.NewValue();
            }
        }

        public void CleanValue()
        {
            // The chars collection keeps its strings, and HasValue becomes false.
            this.val = null;
        }

        public bool Verify(out string errMsg)
        {
            return defination.VerifyValue(this.val, out errMsg);
        }

        public string CompressValueToSingleString()
        {
           return defination.CompressValueToSingleString(this.val);
        }

        public string CompressDefaultValueToSingleString()
        {
           return defination.CompressDefaultValueToSingleString();
        }

        public bool InitValueFromSingleString(string str)
        {
            AttributeValue<CharsValueElement> av = null;
            // If parsing fails, val and chars stay as they were and false is returned.
            if (defination.TryGenerateValueFromSingleString(str, out av))
            {
                this.val = av;
                // The handler is detached while chars is refilled, because each Clear or Add would
                // otherwise rebuild val and throw away the parsed value. It is attached again
                // afterwards.
                chars.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(chars_CollectionChanged);
                chars.Clear();
                foreach (CharsValueElement cve in val)
                {
                    chars.Add(cve.Value);
                }
                chars.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(chars_CollectionChanged);
                return true;
            }
            return false;
        }

        public object Clone()
        {
            // Only the name and a cloned definition are copied; the clone starts with no value and
            // an empty chars collection.
            return new ListOfCharAttribute(this.Name, this.Defination.Clone() as ListOfCharAttributeDef);
        }

        #endregion

        #region IAttribute<CharsValueElement>.ObtainDefination、InstanceValue、GetDefination、GetDefaultValue、GetElementConstraint、GetDomain...

        /// <summary>
        /// Returns the live val, not a copy, unlike ObtainValue.
        /// </summary>
        public AttributeValue<CharsValueElement> Value
        {
            get { return this.val; }
        }


        public AttributeDefination<CharsValueElement> GetDefination()
        {
            return defination;
        }

        public AttributeValue<CharsValueElement> GetDefaultValue()
        {
            return defination.GetDefaultValue();
        }

        public IAttributeElementConstraint<CharsValueElement> GetElementConstraint()
        {
            return defination.ElementConstraint;
        }

        public IAttributeValueDomain<CharsValueElement> GetDomain()
        {
            return defination.GetDomain() as IAttributeValueDomain<CharsValueElement>;
        }

        #endregion
    }
}
