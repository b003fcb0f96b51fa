using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace De.Lantavo.Scanner
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/LantavoXml.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/LantavoXml.xsd", IsNullable=true)]
    public class LantavoAvailableProperty {
        
        private bool _available;
        
        private string _minimalVersion;

        public LantavoAvailableProperty() {
            this._available = false;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Available {
            get {
                return this._available;
            }
            set {
                this._available = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MinimalVersion {
            get {
                return this._minimalVersion;
            }
            set {
                this._minimalVersion = value;
            }
        }

        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(this.MinimalVersion))
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}", (object)"Available", (object)this.Available);
            }
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}, {2}={3}", (object)"MinimalVersion", (object)this.MinimalVersion, (object)"Available", (object)this.Available);
        }

        public bool IsValueEqual(LantavoAvailableProperty other)
        {
            if (other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            if (this.GetType() != other.GetType())
                return false;

            return
                this.Available == other.Available &&
                this.MinimalVersion == other.MinimalVersion;
        }

        public void Set(string minimalVersion)
        {
            if (minimalVersion == null)
            {
                this.Available = false;
                this.MinimalVersion = null;
            }
            else if (string.IsNullOrEmpty(minimalVersion))
            {
                this.Available = true;
                this.MinimalVersion = null;
            }
            else
            {
                this.Available = false;
                this.MinimalVersion = minimalVersion;
            }
        }

        public bool GetActualAvailable(string currentVersion)
        {
            bool newAvailable = this.Available;

            if (
                !newAvailable &&
                !string.IsNullOrWhiteSpace(this.MinimalVersion) &&
                !string.IsNullOrWhiteSpace(currentVersion)
                )
            {
                try
                {
                    System.Version current = new System.Version(currentVersion);
                    System.Version minimal = new System.Version(this.MinimalVersion);

                    newAvailable = current >= minimal;
                }
#pragma warning disable CA1031 // Do not catch general exception types
                catch (System.ArgumentOutOfRangeException)
                { }
                catch (System.ArgumentException)
                { }
                catch (System.FormatException)
                { }
                catch (System.OverflowException)
                { }
#pragma warning restore CA1031 // Do not catch general exception types
            }

            return newAvailable;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/LantavoXml.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("Gamma", Namespace="http://tempuri.org/LantavoXml.xsd", IsNullable=false)]
    public class LantavoGamma {
        
        private LantavoGammaType _method;
        
        private double _value;
        
        private double _slope;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LantavoGammaType Method {
            get {
                return this._method;
            }
            set {
                this._method = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double Slope {
            get {
                return this._slope;
            }
            set {
                this._slope = value;
            }
        }

        public bool IsValueEqual(LantavoGamma other)
        {
            if (other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            if (this.GetType() != other.GetType())
                return false;

            return
                this.Method == other.Method &&
                this.Value == other.Value &&
                this.Slope == other.Slope;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}, {2}={3}, {4}={5}", (object)"Method", (object)this.Method, (object)"Value", (object)this.Value, (object)"Slope", (object)this.Slope);
        }
    }
}
