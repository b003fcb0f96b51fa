namespace CalleVia
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using JalroVel;
    using System.Linq;
    using De.Lantavo.Scanner;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public class LantavoSloppySizeDetection
    {
        private LantavoWidthsTable _sourceWidths;

        private List<LantavoNamedWidthsTable> _destinationWidthsTable;

        [XmlIgnore]
        public LantavoPaperSystem PaperSystem { get; set; }

        public bool IsValueEqual(LantavoSloppySizeDetection other, bool doCompareAlsoDynamicProperties)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            bool result =
                AreListValuesEqual(this.SourceWidths, other.SourceWidths) &&
                AreListValuesEqual(this.DestinationWidthsTable, other.DestinationWidthsTable);

            if (doCompareAlsoDynamicProperties)
            {
                result = result && this.PaperSystem == other.PaperSystem;
            }

            return result;
        }

        public override string ToString()
        {
            return $@"DestinationWidthsTable: {DestinationWidthsTable?.Count}, SourceWidths: {SourceWidths?.WidthsInMillimeter?.Count}";
        }

        private static bool AreListValuesEqual(List<LantavoNamedWidthsTable> list1, List<LantavoNamedWidthsTable> list2)
        {
            if (list1 == null)
            {
                if (list2 == null)
                {
                    return true;
                }

                if (list2.Count == 0)
                {
                    return true;
                }

                return false;
            }

            if (list1.Count == 0)
            {
                if (list2 == null)
                {
                    return true;
                }

                if (list2.Count == 0)
                {
                    return true;
                }

                return false;
            }

            if (list2 == null)
            {
                return false;
            }

            if (list2.Count == 0)
            {
                return false;
            }

            if (list1.Count != list2.Count)
            {
                return false;
            }

            for (int index = 0; index < list1.Count; index++)
            {
                if (!AreListValuesEqual(list1[index], list2[index]))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool AreListValuesEqual(LantavoWidthsTable list1, LantavoWidthsTable list2)
        {
            if (list1 == null)
            {
                if (list2 == null)
                {
                    return true;
                }

                if (list2.WidthsInMillimeter.Count == 0)
                {
                    return true;
                }

                return false;
            }

            if (list1.WidthsInMillimeter.Count == 0)
            {
                if (list2 == null)
                {
                    return true;
                }

                if (list2.WidthsInMillimeter.Count == 0)
                {
                    return true;
                }

                return false;
            }

            if (list2 == null)
            {
                return false;
            }

            if (list2.WidthsInMillimeter.Count == 0)
            {
                return false;
            }

            if (list1.WidthsInMillimeter.Count != list2.WidthsInMillimeter.Count)
            {
                return false;
            }

            return AreListValuesEqual(list1.WidthsInMillimeter, list2.WidthsInMillimeter);
        }

        private static bool AreListValuesEqual(LantavoNamedWidthsTable list1, LantavoNamedWidthsTable list2)
        {
            if (list1 == null)
            {
                if (list2 == null)
                {
                    return true;
                }

                if (list2.WidthsInMillimeter.Count == 0)
                {
                    return true;
                }

                return false;
            }

            if (list1.WidthsInMillimeter.Count == 0)
            {
                if (list2 == null)
                {
                    return true;
                }

                if (list2.WidthsInMillimeter.Count == 0)
                {
                    return true;
                }

                return false;
            }

            if (list2 == null)
            {
                return false;
            }

            if (list2.WidthsInMillimeter.Count == 0)
            {
                return false;
            }

            if (list1.WidthsInMillimeter.Count != list2.WidthsInMillimeter.Count)
            {
                return false;
            }

            return list1.PaperSystem == list2.PaperSystem
                && AreListValuesEqual(list1.WidthsInMillimeter, list2.WidthsInMillimeter);
        }

        private static bool AreListValuesEqual(List<double> list1, List<double> list2)
        {
            if (list1 == null)
            {
                if (list2 == null)
                {
                    return true;
                }

                if (list2.Count == 0)
                {
                    return true;
                }

                return false;
            }

            if (list1.Count == 0)
            {
                if (list2 == null)
                {
                    return true;
                }

                if (list2.Count == 0)
                {
                    return true;
                }

                return false;
            }

            if (list2 == null)
            {
                return false;
            }

            if (list2.Count == 0)
            {
                return false;
            }

            if (list1.Count != list2.Count)
            {
                return false;
            }

            List<double> diffList1Minus2 = list1.Except(list2).ToList();
            List<double> diffList2Minus1 = list2.Except(list1).ToList();

            return diffList1Minus2.Count == 0 && diffList2Minus1.Count == 0;
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public LantavoWidthsTable SourceWidths
        {
            get
            {
                return this._sourceWidths;
            }
            set
            {
                this._sourceWidths = value;
            }
        }

        /// <remarks/>
        [XmlElement("DestinationWidthsTable", Order = 1)]
        public List<LantavoNamedWidthsTable> DestinationWidthsTable
        {
            get
            {
                return this._destinationWidthsTable;
            }
            set
            {
                this._destinationWidthsTable = value;
            }
        }
    }
}
