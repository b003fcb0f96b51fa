namespace JalroVel
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using De.Lantavo.Scanner;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public class LantavoNamedWidthsTable
    {
        private LantavoPaperSystem _paperSystem;

        private List<double> _widthsInMillimeter;

        public LantavoNamedWidthsTable()
        {
            this._widthsInMillimeter = new List<double>();
        }

        /// <remarks/>
        [XmlAttribute]
        public LantavoPaperSystem PaperSystem
        {
            get
            {
                return this._paperSystem;
            }
            set
            {
                this._paperSystem = value;
            }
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
