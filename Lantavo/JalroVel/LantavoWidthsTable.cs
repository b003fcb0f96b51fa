namespace JalroVel
{
    using System.Collections.Generic;
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public class LantavoWidthsTable
    {
        private List<double> _widthsInMillimeter;

        public LantavoWidthsTable()
        {
            this._widthsInMillimeter = new List<double>();
        }

        /// <remarks/>
        [XmlAttribute]
        public System.Collections.Generic.List<double> WidthsInMillimeter
        {
            get
            {
                return this._widthsInMillimeter;
            }
            set
            {
                this._widthsInMillimeter = value;
            }
        }
    }
}
